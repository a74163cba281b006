/*
 * Holds one shipment row from the service and derives, from Status alone, the colour, icon and
 * localized text a list shows for it. The three derived members are skipped by the JSON
 * serializer, so they are never written or read.
 */
using System;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Shipment
{
    /// <summary>
    /// One row of the incoming or outgoing list; the status members show Status as the detail
    /// pages do.
    /// </summary>
    public class ShipmentDto
    {
        public string ExternalId { get; set; }
        public string FullName { get; set; }
        public DateTime Date { get; set; }
        public ShipmentStatus Status { get; set; }

        /// <summary>
        /// Delivered and Sent share the success colour; Pending and every other status get the
        /// fixed hex colour.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor => Status == ShipmentStatus.Delivered || Status == ShipmentStatus.Sent ? IxroliaColors.SuccessColor : Color.FromHex("ff9500");

        [Newtonsoft.Json.JsonIgnore]
        public string StatusIcon => Status == ShipmentStatus.Delivered || Status == ShipmentStatus.Sent ? "TicketCheck.svg" : "SandWatchIcon.svg";

        /// <summary>
        /// Any status other than the three named cases falls to the awaiting-delivery text.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string StatusText => Status switch
        {
            ShipmentStatus.Delivered => AppResources.Delivered,
            ShipmentStatus.Sent => AppResources.Sent,
            ShipmentStatus.Pending => AppResources.PersonPending,
            _ => AppResources.AwaitingDelivery
        };
    }
}
