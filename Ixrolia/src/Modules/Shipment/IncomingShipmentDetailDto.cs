/*
 * Holds the details of an incoming shipment as they arrive from JSON, and turns its Status into
 * three display values: a color, an icon file name and a localized label. The plain properties are
 * auto-properties that never call SetProperty, so they raise no change notifications. The derived
 * values are computed on each read, so they follow whatever Status holds at that moment.
 * StatusColor and StatusIcon are excluded from Newtonsoft serialization, but StatusText is not, so
 * StatusText is written out whenever an instance is serialized.
 */
using System;
using Ixrolia.Core.Base;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Shipment
{
    public class IncomingShipmentDetailDto : BindableBase
    {
        public string ExternalId { get; set; }
        public string CompanyName { get; set; }
        public string SenderName { get; set; }
        public string ReceiverName { get; set; }
        public string SenderPhoneNumber { get; set; }
        public string SenderAddress { get; set; }

        /// <summary>
        /// CreateDate is not nullable, so if the JSON has no value for it, it stays at
        /// default(DateTime). RecipientDate stays null in that case.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public DateTime? RecipientDate { get; set; }
        
        public string RecipientName { get; set; }
        public string Description { get; set; }
        public string ManagerDescription { get; set; }
        public ShipmentStatus Status { get; set; }
        public string TypeName { get; set; }
        
        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor
        {
            get
            {
                // Delivered and Sent share the success color. DeliveryWaiting, Pending and any
                // value not named here fall through to the fixed hex color.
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
                // DeliveryWaiting and Pending return the same file as the default branch, so every
                // status except Delivered and Sent shows the sand-watch icon.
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
        /// This property has no JsonIgnore, so it is written out when the object is serialized. An
        /// unnamed status falls back to the AwaitingDelivery label, the same label that
        /// DeliveryWaiting gets.
        /// </summary>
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
