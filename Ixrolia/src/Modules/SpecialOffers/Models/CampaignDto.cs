/*
 * Carries a campaign summary for offer lists. Type is read from the JSON field MarketingType
 * instead of a field named Type.
 */
using System;
using Newtonsoft.Json;
using Ixrolia.Entities;

namespace Ixrolia.Modules.SpecialOffers.Models
{
    public class CampaignDto
    {
        public string ExternalId { get; set; }
        /// <summary>
        /// Without this attribute, Json.NET would match on the property name Type.
        /// </summary>
        [JsonProperty("MarketingType")]
        public CampaignType Type { get; set; }
        public string Title { get; set; }
        public bool IsApplicable { get; set; }
        public ImageDto Image { get; set; }

        public string ShortName { get; set; }

        public string ShortTitle { get; set; }

        public string Description { get; set; }

        public string MobileImageUrl { get; set; }
        public string PromoUrl { get; set; }
    }
}
