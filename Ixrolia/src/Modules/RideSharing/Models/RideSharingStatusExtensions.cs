/*
 * Maps a ride-sharing status to its display text, icon file and colour through three switch
 * expressions. A status not named falls to the discard arm, which gives the Preview text, the
 * preview icon and the warning colour.
 */
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.RideSharing.Models
{
    /// <summary>
    /// How a ride's status is shown: its text, icon and colour.
    /// </summary>
    public static class RideSharingStatusExtensions
    {
        public static string Name(this RideSharingStatus status) => status switch
        {
            RideSharingStatus.Current => AppResources.Current,
            RideSharingStatus.DoNotNeedAnymore => AppResources.IDoNotNeedAnymore,
            RideSharingStatus.Founded => AppResources.VehicleJourneyFound,
            RideSharingStatus.Unpublished => AppResources.ListingRemoved,
            RideSharingStatus.Blocked => AppResources.BlockedPerson,
            _ => AppResources.Preview
        };

        /// <summary>
        /// DoNotNeedAnymore and Founded share the done icon, and Unpublished and Blocked share the
        /// removed icon.
        /// </summary>
        public static string Icon(this RideSharingStatus status) => status switch
        {
            RideSharingStatus.Current => "StatusActive.svg",
            RideSharingStatus.DoNotNeedAnymore or RideSharingStatus.Founded => "StatusDone.svg",
            RideSharingStatus.Unpublished or RideSharingStatus.Blocked => "StatusRemoved.svg",
            _ => "StatusPreview.svg"
        };

        /// <summary>
        /// Unpublished and Blocked share an icon but not a colour: Blocked uses the error colour
        /// and Unpublished its own board colour.
        /// </summary>
        public static Color Color(this RideSharingStatus status) => status switch
        {
            RideSharingStatus.Current => IxroliaColors.SuccessColor,
            RideSharingStatus.DoNotNeedAnymore or RideSharingStatus.Founded => IxroliaColors.PrimaryColor,
            RideSharingStatus.Unpublished => IxroliaColors.BoardUnPublishStatusColor,
            RideSharingStatus.Blocked => IxroliaColors.ErrorColor,
            _ => IxroliaColors.WarningColor
        };
    }
}
