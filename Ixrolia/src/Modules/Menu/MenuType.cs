/*
 * Menu destinations with explicit values and an EnumDisplay label on each, grouped into Ninosalt
 * and Ninosis regions plus one stand-alone entry.
 */
using Ixrolia.Common;

namespace Ixrolia.Modules.Menu
{
    public enum MenuType
    {
        #region Ninosalt

        /// <summary>
        /// The values are not contiguous: 4, 6, 11 and 16 are skipped, so a cast from an int
        /// outside the listed numbers yields an unnamed value.
        /// </summary>
        [EnumDisplay("Haberler")]
        NewsFeed = 0,
        [EnumDisplay("Sites İçin Finansal Durum")]
        SiteFinancialStatus = 1,
        [EnumDisplay("Sözleşmelerim")]
        Lease = 2,
        [EnumDisplay("Rezervasyonlar")]
        Reservation = 3,
        [EnumDisplay("Kargo Takibi")]
        CargoTracking = 5,
        [EnumDisplay("Önemli Numaralar")]
        Contact = 7,
        [EnumDisplay("Site Yöneticiniz")]
        ManagerContact = 8, 
        [EnumDisplay("Anket & Oylama")]
        Survey = 9,
        [EnumDisplay("Ziyaretçiler")]
        Visitor = 10,
        [EnumDisplay("Özel İşlemler")]
        SpecialOffer = 12,
        [EnumDisplay("Ayarlar")]
        Account = 13,
        [EnumDisplay("Talepler")]
        Ticket = 14,
        [EnumDisplay("Giriş")]
        HomePage = 15,

        #endregion

        #region Ninosis

        /// <summary>
        /// The Ninosis entries continue the numbering at 17 to 19, after the Ninosalt block ends at
        /// 15.
        /// </summary>
        [EnumDisplay("Sayaç Yönetimi")]
        Counter = 17,
        [EnumDisplay("Havuz Değerleri")]
        PoolValues = 18,
        [EnumDisplay("Raporlar")]
        Reports = 19,

        #endregion

        /// <summary>
        /// SitePage sits outside both regions and uses 99, well clear of the other numbers.
        /// </summary>
        [EnumDisplay("Site Sayfası")]
        SitePage = 99
    }
}
