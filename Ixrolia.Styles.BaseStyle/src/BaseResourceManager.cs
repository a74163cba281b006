/*
 * Holds a fixed version string and hands it back through a getter.
 */
namespace Ixrolia.Styles.BaseStyle
{
    public class BaseResourceManager
    {
        /// <summary>
        /// Only this class can replace the value, because the setter is private.
        /// </summary>
        public string APPLICATION_VERSION { get; private set; } = "530";

        public string GetApplicationVersion()
        {
            return APPLICATION_VERSION;
        }
    }
}
