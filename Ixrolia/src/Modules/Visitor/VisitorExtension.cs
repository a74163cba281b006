/*
 * Maps a visitor status to the display text, icon file name, date label and color, as used by
 * VisitorDetailDto. In each switch, the discard arm repeats the Exited result, so a value with no
 * named arm, such as an undefined number cast to the enum, is shown as exited.
 */
using Xamarin.Forms;
using Ixrolia.Globalization;

namespace Ixrolia.Modules.Visitor
{
    public static class VisitorExtension
    {
        public static string ToText(this VisitorStatus status)
        {
            return status switch
            {
                VisitorStatus.Active => AppResources.LoggedIn,
                VisitorStatus.Waiting => AppResources.PendingLogin,
                VisitorStatus.Exited => AppResources.LoggedOut,
                _ => AppResources.LoggedOut,
            };
        }

        public static string ToIcon(this VisitorStatus status)
        {
            return status switch
            {
                VisitorStatus.Active => "TicketCheck.svg",
                VisitorStatus.Waiting => "TicketClock.svg",
                VisitorStatus.Exited => "TicketCancel.svg",
                _ => "TicketCancel.svg",
            };
        }

        /// <summary>
        /// Each label ends in a colon and a space so a date can follow directly; Waiting, for
        /// example, gives the estimated-date text followed by ": ".
        /// </summary>
        public static string ToDateText(this VisitorStatus status)
        {
            return status switch
            {
                VisitorStatus.Active => $"{AppResources.CheckInDate}: ",
                VisitorStatus.Waiting => $"{AppResources.EstimatedDeliveryDate}: ",
                VisitorStatus.Exited => $"{AppResources.ReleaseDate}: ",
                _ => $"{AppResources.ReleaseDate}: ",
            };
        }

        public static Color ToColor(this VisitorStatus status)
        {
            return status switch
            {
                VisitorStatus.Active => IxroliaColors.SuccessColor,
                VisitorStatus.Waiting => IxroliaColors.WarningColor,
                VisitorStatus.Exited => IxroliaColors.DarkGray,
                _ => IxroliaColors.DarkGray,
            };
        }
    }
}
