/*
 * Looks up localized text once Init has been given the resources and a culture; an omitted key
 * becomes the calling member's name.
 */
using System.Runtime.CompilerServices;
using Ixrolia.Modules.Models;

namespace Ixrolia.Globalization
{
    public interface ILocalizationResourceManager
    {
        void Init(AppResourcesDto appResources, string cultureCode);

        string GetCurrentCultureCode();

        string GetString([CallerMemberName] string key = null);

        string GetLocaleString([CallerMemberName] string key = null);
    }
}
