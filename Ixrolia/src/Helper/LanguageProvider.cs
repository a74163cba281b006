/*
 * Chooses the app's culture from a fixed list by matching the two-letter prefix of the device
 * language.
 */
using System.Globalization;
using System.Linq;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Xamarin.Forms;

namespace Ixrolia.Helper
{
    /// <summary>
    /// The app's language: the device's when the app has it, else English.
    /// </summary>
    public static class LanguageProvider
    {
        private static readonly string[] CultureCodes = { "tr-TR", "en-US", "az-Latn", "ru-RU", "uk-UA", "uz-Latn", "bg-BG", "hu-HU" };

        public static string GetCurrentCultureCode()
        {
            var deviceLanguage = DependencyService.Get<ILanguageService>()?.GetDeviceLanguage() ?? CultureInfo.CurrentUICulture.Name;
            // Only the part before the first hyphen is compared with each code's first two
            // letters, so "en-GB" maps to "en-US" and "az-Cyrl-AZ" to "az-Latn". A null language
            // becomes an empty string and falls back.
            return CultureCodes.FirstOrDefault(x => x.Substring(0, 2) == (deviceLanguage ?? string.Empty).Split('-')[0]) ?? "en-US";
        }

        public static CultureInfo GetCurrentCultureInfo() => new CultureInfo(GetCurrentCultureCode());

        public static LanguageDto GetCurrentLanguage() => new LanguageDto { CultureCode = GetCurrentCultureCode() };
    }
}
