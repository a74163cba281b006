/*
 * Holds apartment and hirer counts together with the selected apartment, profile, hirer flag, year
 * and cache token.
 */
using System;
using Newtonsoft.Json;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class ApartmentInfoDto
    {
        public int ApartmentCount { get; set; }

        public int HirerCount { get; set; }

        [JsonIgnore]
        public int TotalCount => ApartmentCount + HirerCount;

        public string ApartmentExternalId { get; set; }

        public string ProfileExternalId { get; set; }

        public bool? IsHirer { get; set; }

        public int CurrentYear { get; set; }

        public Guid CacheToken { get; set; }
    }
}
