/*
 * Three extension methods on TicketStatus give the ticket views a status label, an icon file and a
 * colour, each by a switch expression.
 */
using Ixrolia.Globalization;
using Ixrolia.Modules.Ticket.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.Ticket
{
    /// <summary>
    /// Maps a request's status to its text, icon and colour: done ones green, turned down ones red,
    /// the rest still waiting on someone.
    /// </summary>
    public static class TicketExtension
    {
        public static string GetStatusNameByType(this TicketStatus status)
        {
            // Rejected and NotCompleted share the Cancelled text, and any value not listed gets an
            // empty string.
            return status switch
            {
                TicketStatus.Pending => AppResources.AwaitingApproval,
                TicketStatus.Checking => AppResources.UnderReview,
                TicketStatus.Deferred => AppResources.Postponed,
                TicketStatus.Completed => AppResources.Completed,
                TicketStatus.Rejected => AppResources.Cancelled,
                TicketStatus.Delivered => AppResources.Delivered,
                TicketStatus.Plan => AppResources.Planned,
                TicketStatus.WaitingUserResponse => AppResources.AwaitingResponse,
                TicketStatus.NotCompleted => AppResources.Cancelled,
                TicketStatus.InProgress => AppResources.InProgress,
                TicketStatus.NotCovered => AppResources.OutOfScope,
                _ => ""
            };
        }

        public static string GetStatusIconName(this TicketStatus status)
        {
            // Completed and Delivered take the check icon; Rejected, NotCompleted and NotCovered
            // take the cancel icon; any other value takes the clock.
            return status switch
            {
                TicketStatus.Completed or TicketStatus.Delivered => "TicketCheck.svg",
                TicketStatus.Rejected or TicketStatus.NotCompleted or TicketStatus.NotCovered => "TicketCancel.svg",
                _ => "TicketClock.svg"
            };
        }

        /// <summary>
        /// The statuses are grouped exactly as in GetStatusIconName, so the icon and the colour
        /// agree: Deferred, for example, gives TicketClock.svg and WarningColor.
        /// </summary>
        public static Color GetStatusColorByType(this TicketStatus status)
        {
            return status switch
            {
                TicketStatus.Completed or TicketStatus.Delivered => IxroliaColors.SuccessColor,
                TicketStatus.Rejected or TicketStatus.NotCompleted or TicketStatus.NotCovered => IxroliaColors.ErrorColor,
                _ => IxroliaColors.WarningColor
            };
        }
    }
}
