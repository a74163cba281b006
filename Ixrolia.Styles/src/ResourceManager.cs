/*
 * Supplies one build's branding (display name, iOS and Android store links, logo resource path and
 * application type) through IIxroliaResourceManager, extending BaseResourceManager. Each value
 * comes from a property initializer with a private setter, and no member here assigns them again,
 * so they hold constant for the object's lifetime.
 */
using Ixrolia.Styles.BaseStyle;

namespace Ixrolia.Styles
{
    /// <summary>
    /// Fixed branding for the LanroRia edition; each getter returns the matching property.
    /// </summary>
    public class ResourceManager : BaseResourceManager, IIxroliaResourceManager
    {

        public string GetApplicationName()
        {
            // Callers may read either this method or the public property; both yield the same
            // string.
            return APPLICATION_NAME;
        }

        public string GetIosUrl()
        {
            return IOS_URL;
        }

        public string GetAndroidUrl()
        {
            return ANDROID_URL;
        }

        public string GetLogoName()
        {
            return LOGO_NAME;
        }

        public ApplicationName GetApplicationType()
        {
            return APPLICATION_TYPE;
        }

        public string APPLICATION_NAME
        {
            get;
            private set;
        } = "LanroRia";

        public string IOS_URL
        {
            get;
            private set;
        } = "https://apps.apple.com/tr/app/id1000000000";

        public string ANDROID_URL
        {
            get;
            private set;
        } = "https://play.google.com/store/apps/details?id=com.velledor.lanroria";

        /// <summary>
        /// Dotted name: "Logo" comes first, then the file name "LanroRiaLogo.svg".
        /// </summary>
        public string LOGO_NAME
        {
            get;
            private set;
        } = "Logo.LanroRiaLogo.svg";

        /// <summary>
        /// Kept beside the name string; editing one alone leaves them naming different editions.
        /// </summary>
        public ApplicationName APPLICATION_TYPE
        {
            get;
            private set;
        } = ApplicationName.LanroRia;
    }
}
