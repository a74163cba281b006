/*
 * Lists the applications that share this style library, with no explicit numeric values assigned
 * to any member.
 */
namespace Ixrolia.Styles.BaseStyle
{
    public enum ApplicationName
    {
        /// <summary>
        /// Values are implicit from zero in declaration order, so Velledor is 0 and LanroRia is 25,
        /// and inserting or reordering members shifts them.
        /// </summary>
        Velledor,
        DalneVio,
        GarbeTix,
        RentaVan,
        Garnozo,
        BelveTix,
        SolnelixSeyrantepe,
        SolnelixBasaksehir,
        ElriDex,
        SyteRia,
        Cylador,
        Zalvito,
        Sapphire,
        GaldeNex,
        ZenroLin,
        SolnelixKucukyali,
        ObbeRel,
        ZendaDor,
        ZalviTix,
        IxroNiaYonetim,
        TorveVan,
        ObriLor,
        TelleRio,
        NorsaniaIstanbul,
        LanvaBex,
        LanroRia
    }
}
