/*
 * Flat record of one account profile: its site, profile name, state, application, authorization
 * name, logo and profile type.
 */
using Ixrolia.Entities;

namespace Ixrolia.Modules.Settings.Models
{
    public class AccountProfileDto
    {
        public int SiteId { get; set; }
        public string SiteName { get; set; }
        /// <summary>
        /// Apartments are carried as one string, not a list.
        /// </summary>
        public string Apartments { get; set; }
        public string ProfileName { get; set; }
        public State State { get; set; }
        public ApplicationType Application { get; set; }
        public int ProfileId { get; set; }
        public string AuthorizationName { get; set; }
        public string Logo { get; set; }
        public UserProfileType ProfileType { get; set; }
    }
}
