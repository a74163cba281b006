/*
 * Lease contract record mapped to JSON by Newtonsoft.Json, with JsonIgnore display properties
 * derived from Status for Xamarin.Forms views. Colors, texts, header and icon come from extension
 * mappings on the status enum.
 */
using Newtonsoft.Json;
using System;
using Xamarin.Forms;

namespace Ixrolia.Modules.Lease
{
    public class LeaseContractDto
    {
        public string ExternalId { get; set; }
        public string ProfileName { get; set; }
        public LeaseContractStatus Status { get; set; }
        public DateTime CreatedAt { get; set; }
        public string PaymentUrl { get; set; }

        /// <summary>
        /// Payment is offered only for an Approved contract with a non-blank PaymentUrl; this flag
        /// alters the status text and icon.
        /// </summary>
        [JsonIgnore]
        private bool CanPay => Status == LeaseContractStatus.Approved && !string.IsNullOrWhiteSpace(PaymentUrl);

        /// <summary>
        /// Every status except Rejected counts as having one.
        /// </summary>
        [JsonIgnore]
        public bool HasStatus => Status != LeaseContractStatus.Rejected;

        [JsonIgnore]
        public Color BoxColor => Status.ToBoxColor();

        [JsonIgnore]
        public Color StatusColor => Status.ToColor();

        [JsonIgnore]
        public string StatusText => Status.ToText(CanPay);
  
        [JsonIgnore]
        public string GroupHeaderText => Status.ToGroupHeaderText();

        [JsonIgnore]
        public string StatusIcon => Status.ToIcon(CanPay);
    }
}
