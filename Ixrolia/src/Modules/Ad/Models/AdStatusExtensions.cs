/*
 * Three switch expressions turn an AdStatus into what its badge shows. Each ends in a discard arm,
 * so any value not named here is shown as a preview with the warning colour.
 */
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Ad.Models
{
    /// <summary>
    /// How an ad's status is shown: its text, icon and colour.
    /// </summary>
    public static class AdStatusExtensions
    {
        /// <summary>
        /// Every named status gets its own text. Any other value reads as Preview.
        /// </summary>
        public static string Name(this AdStatus status) => status switch
        {
            AdStatus.Current => AppResources.Current,
            AdStatus.Sold => AppResources.Sold,
            AdStatus.NotForSell => AppResources.GaveUpSelling,
            AdStatus.Unpublished => AppResources.RemovedAd,
            AdStatus.Blocked => AppResources.BlockedPerson,
            _ => AppResources.Preview
        };

        /// <summary>
        /// Icons go in pairs: sold and given up share the done icon, and unpublished and blocked
        /// share the removed icon.
        /// </summary>
        public static string Icon(this AdStatus status) => status switch
        {
            AdStatus.Current => "StatusActive.svg",
            AdStatus.Sold or AdStatus.NotForSell => "StatusDone.svg",
            AdStatus.Unpublished or AdStatus.Blocked => "StatusRemoved.svg",
            _ => "StatusPreview.svg"
        };

        /// <summary>
        /// Unlike the icons, unpublished and blocked get different colours, and blocked takes the
        /// error colour.
        /// </summary>
        public static Color Color(this AdStatus status) => status switch
        {
            AdStatus.Current => IxroliaColors.SuccessColor,
            AdStatus.Sold or AdStatus.NotForSell => IxroliaColors.PrimaryColor,
            AdStatus.Unpublished => IxroliaColors.BoardUnPublishStatusColor,
            AdStatus.Blocked => IxroliaColors.ErrorColor,
            _ => IxroliaColors.WarningColor
        };
    }
}
