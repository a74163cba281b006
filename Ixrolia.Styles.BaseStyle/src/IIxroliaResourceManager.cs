/*
 * Declares the per-application lookups an implementation must supply: name, version, store links,
 * logo name and enum member.
 */
namespace Ixrolia.Styles.BaseStyle
{
    public interface IIxroliaResourceManager
    {
        string GetApplicationName();
        string GetApplicationVersion();
        string GetIosUrl();
        string GetAndroidUrl();
        string GetLogoName();
        /// <summary>
        /// This is the only method that returns an enum rather than a string.
        /// </summary>
        ApplicationName GetApplicationType();
    }
}
