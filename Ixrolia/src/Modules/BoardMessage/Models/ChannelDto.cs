/*
 * Describes a message channel as received in JSON, plus display values derived from it. Type
 * selects how the raw RelatedStatus integer is read: as an ad, help or ride-sharing status. The
 * name, icon and color of that status are then exposed. The ignored properties are computed on
 * each read and are never serialized.
 */
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Modules.RideSharing.Models;
using System;
using Xamarin.Forms;

namespace Ixrolia.Modules.BoardMessage.Models
{
    public class ChannelDto
    {
        /// <summary>
        /// Bound to the JSON "Guid" field rather than to "Id".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Guid")]
        public string Id { get; set; }
        public ChannelType Type { get; set; }
        public string AccountName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// A raw status code whose meaning depends on Type; the three cast properties below
        /// reinterpret this same number.
        /// </summary>
        public int RelatedStatus { get; set; }
        [Newtonsoft.Json.JsonProperty("Image")]
        public string ImageUrl { get; set; }

        #region Compute

        /// <summary>
        /// Filled from the JSON "unreadMessageCount" field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("unreadMessageCount")]
        public int MessageCount { get; set; }
        [Newtonsoft.Json.JsonProperty("lastSendMessageDate")]
        public DateTime LastMessageDate { get; set; }

        /// <summary>
        /// These casts are unchecked, so a code with no matching enum member still produces a value
        /// of that enum type.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public AdStatus AdStatus => (AdStatus)RelatedStatus;
        [Newtonsoft.Json.JsonIgnore]
        public HelpStatus HelpStatus => (HelpStatus)RelatedStatus;
        [Newtonsoft.Json.JsonIgnore]
        public RideSharingStatus RideSharingStatus => (RideSharingStatus)RelatedStatus;

        /// <summary>
        /// Icon for the empty state; All, Help and any unlisted type share the bubble icon.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string NotFoundIconSource
        {
            get
            {
                switch (Type)
                {
                    case ChannelType.All:
                        return "BubbleIcon.svg";
                    case ChannelType.Ad:
                        return "PriceIcon.svg";
                    case ChannelType.Help:
                        return "BubbleIcon.svg";
                    case ChannelType.RideSharing:
                        return "MessageRideIcon.svg";
                    default:
                        return "BubbleIcon.svg";
                }
            }
        }

        /// <summary>
        /// All and unlisted types fall back to the ad background, so only Help and RideSharing
        /// differ.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Color NotFoundBackgroundColor
        {
            get
            {
                switch (Type)
                {
                    case ChannelType.All:
                        return IxroliaColors.TransparentAdBackgroundColor;
                    case ChannelType.Ad:
                        return IxroliaColors.TransparentAdBackgroundColor;
                    case ChannelType.Help:
                        return IxroliaColors.TransparentHelpBackgroundColor;
                    case ChannelType.RideSharing:
                        return IxroliaColors.TransparentRideBackgroundColor;
                    default:
                        return IxroliaColors.TransparentAdBackgroundColor;
                }
            }
        }
        /// <summary>
        /// For example, Type Ad with RelatedStatus 2 reads (AdStatus)2, while All or an unlisted
        /// type reads the same 2 as a HelpStatus.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string StatusName => Type switch
        {
            ChannelType.All => HelpStatus.Name(),
            ChannelType.Ad => AdStatus.Name(),
            ChannelType.Help => HelpStatus.Name(),
            ChannelType.RideSharing => RideSharingStatus.Name(),
            _ => HelpStatus.Name(),
        };
        /// <summary>
        /// Uses the same mapping from Type to status enum as StatusName.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string StatusIconName => Type switch
        {
            ChannelType.All => HelpStatus.Icon(),
            ChannelType.Ad => AdStatus.Icon(),
            ChannelType.Help => HelpStatus.Icon(),
            ChannelType.RideSharing => RideSharingStatus.Icon(),
            _ => HelpStatus.Icon(),
        };
        /// <summary>
        /// Follows the same mapping again; changing one of these three switches alone would
        /// mismatch the name, icon and color.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Color StatusColor => Type switch
        {
            ChannelType.All => HelpStatus.Color(),
            ChannelType.Ad => AdStatus.Color(),
            ChannelType.Help => HelpStatus.Color(),
            ChannelType.RideSharing => RideSharingStatus.Color(),
            _ => HelpStatus.Color(),
        };
        #endregion
    }
}
