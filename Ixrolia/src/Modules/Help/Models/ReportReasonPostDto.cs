/*
 * Carries a chosen report reason with its text.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.Help.Models
{
    public class ReportReasonPostDto
    {
        /// <summary>
        /// Newtonsoft serializes Id under the JSON key ComplaintReason.
        /// </summary>
        [JsonProperty("ComplaintReason")]
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
