/*
 * Bundles string key-value resources with a last update date and a registration flag.
 */
using System;
using System.Collections.Generic;

namespace Ixrolia.Modules.Models
{
    public class AppResourcesDto
    {
        public DateTime LastUpdateDate { get; set; }
        /// <summary>
        /// Bound to the JSON "IsEnabled" field, so this property holds whatever value that field
        /// sends.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsEnabled")]
        public bool IsRegisterDisabled { get; set; }
        public List<ResourceDto> Resources { get; set; }
    }
}
