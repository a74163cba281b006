/*
 * A user's profile and account settings as a plain property bag with no logic. Type is an int
 * code, and the credential ids and the account total are nullable, so absent values stay null
 * rather than becoming zero.
 */
namespace Ixrolia.Entities
{
    public class User
    {
        public string Fullname { get; set; }

        public string Locale { get; set; }

        public string ContactLocale { get; set; }

        public int Type { get; set; }

        public string EmailAddress { get; set; }
        
        public int? EmailCredentialId { get; set; }

        public int? PhoneCredentialId { get; set; }
        
        public bool IsEmailAddressVerified{ get; set; }

        public string PhoneNumber { get; set; }

        public string ImageUrl { get; set; }

        public bool IsCurrentAccount { get; set; }
        public   decimal? CurrentAccountTotal { get; set; }

        public bool HasCampaignSmsSubscription { get; set; }

        public bool HasCampaignEmailSubscription { get; set; }

        public bool IsManager { get; set; }

        public string Guid { get; set; }
    }
}
