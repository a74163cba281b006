/*
 * Platform service that returns the device's current language as a string.
 */
namespace Ixrolia.DependencyServices
{
    public interface ILanguageService
    {
        string GetDeviceLanguage();
    }
}
