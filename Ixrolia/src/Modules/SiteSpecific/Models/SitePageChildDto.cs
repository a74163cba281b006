/*
 * Model for one child page: its title and external id. ChildItem is excluded from JSON and later
 * holds that page's fetched content.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.SiteSpecific.Models
{
    public class SitePageChildDto
    {
        public string Title { get; set; }
        
        public string PageExternalId { get; set; }

        [JsonIgnore]
        public SitePageChildItemDto ChildItem { get; set; }
    }
}
