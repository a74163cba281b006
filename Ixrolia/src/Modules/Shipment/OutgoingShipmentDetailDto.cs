/*
 * Holds the details of an outgoing shipment read from JSON. It maps Status to a color, an icon and
 * a localized label, using the same cases as the incoming detail. Two flags report whether a
 * tracking number or tracking link is present. Every derived property is marked JsonIgnore, so
 * only the raw fields are serialized, and they are computed on each read from the current property
 * values.
 */
using System;
using Ixrolia.Core.Base;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Shipment
{
    public class OutgoingShipmentDetailDto : BindableBase
    {
        public string ExternalId { get; set; }
        public DateTime CreateDate { get; set; }
        public ShipmentStatus Status { get; set; }
        public string TypeName { get; set; }
        public string CompanyName { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverPhoneNumber { get; set; }
        public string ReceiverAddress { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingLink { get; set; }
        public string ManagerDescription { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// True for any non-null, non-empty string, so a whitespace-only tracking number still
        /// counts as present.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public bool HasTrackingNumber => !string.IsNullOrEmpty(TrackingNumber);
        [Newtonsoft.Json.JsonIgnore] public bool HasTrackingLink => !string.IsNullOrEmpty(TrackingLink);

        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor
        {
            get
            {
                // Delivered and Sent share the success color; every other status value gets the
                // fixed hex color.
                switch (Status)
                {
                    case ShipmentStatus.Delivered:
                        return IxroliaColors.SuccessColor;
                    case ShipmentStatus.Sent:
                        return IxroliaColors.SuccessColor;
                    default:
                        return Color.FromHex("ff9500");
                }
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string StatusIcon
        {
            get
            {
                // Only Delivered and Sent show the check icon. The two explicit waiting cases
                // return the same file as the default branch.
                switch (Status)
                {
                    case ShipmentStatus.Delivered:
                        return "TicketCheck.svg";
                    case ShipmentStatus.DeliveryWaiting:
                        return "SandWatchIcon.svg";
                    case ShipmentStatus.Sent:
                        return "TicketCheck.svg";
                    case ShipmentStatus.Pending:
                        return "SandWatchIcon.svg";
                    default:
                        return "SandWatchIcon.svg";
                }
            }
        }

        /// <summary>
        /// Unlike the incoming detail, this label is excluded from serialization. An unnamed status
        /// falls back to the AwaitingDelivery label.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string StatusText
        {
            get
            {
                switch (Status)
                {
                    case ShipmentStatus.Delivered:
                        return AppResources.Delivered;
                    case ShipmentStatus.DeliveryWaiting:
                        return AppResources.AwaitingDelivery;
                    case ShipmentStatus.Sent:
                        return AppResources.Sent;
                    case ShipmentStatus.Pending:
                        return AppResources.PersonPending;
                    default:
                        return AppResources.AwaitingDelivery;
                }
            }
        }
    }
}
