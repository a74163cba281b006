/*
 * Holds a connector's access token and numeric identifiers, and can render itself as JSON.
 */
using System;

namespace Ixrolia.Modules.BoardMessage.Models
{
    public class ConnectorKeyDto
    {
        [Newtonsoft.Json.JsonProperty("Guid")]
        public string Id { get; set; }
        public int Type { get; set; }
        public string AccessToken { get; set; }
        public int ApplicationType { get; set; }
        public int SiteId { get; set; }
        public int ProfileId { get; set; }
        /// <summary>
        /// Serializes the whole object with Newtonsoft, writing Id under the "Guid" key because of
        /// its attribute.
        /// </summary>
        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
