/*
 * Names three release channels with explicit values from 1 to 3.
 */
namespace Ixrolia.Styles.BaseStyle
{
    public enum BaseUrlType
    {
        /// <summary>
        /// No member is 0, so default(BaseUrlType) matches no name.
        /// </summary>
        Alpha = 1,
        Beta = 2,
        Release = 3
    }
}
