/*
 * Holds a QR code's data string for JSON exchange.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.QrPass.Models
{
    public class QrPassDto
    {
        /// <summary>
        /// Serialized under the JSON key "Data" instead of "QrData".
        /// </summary>
        [JsonProperty("Data")]

        public string QrData { get; set; }
    }
}
