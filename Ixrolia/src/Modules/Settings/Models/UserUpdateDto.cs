/*
 * User settings update: full name, two locales, and SMS and email campaign subscription flags.
 */
namespace Ixrolia.Modules.Settings.Models
{
    public class UserUpdateDto
    {
        public string FullName { get; set; }
        public string Locale { get; set; }
        public string ContactLocale { get; set; }
        public bool HasCampaignSmsSubscription { get; set; }
        public bool HasCampaignEmailSubscription { get; set; }
    }
}
