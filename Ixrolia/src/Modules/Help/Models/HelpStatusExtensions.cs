/*
 * Maps a HelpStatus to the resource text, the icon file and the colour that show it, each through
 * a switch expression with a catch-all case.
 */
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Help.Models
{
    /// <summary>
    /// How a help request's status is shown: its text, icon and colour.
    /// </summary>
    public static class HelpStatusExtensions
    {
        /// <summary>
        /// Any status not listed, such as Unpublished, falls to the removed text.
        /// </summary>
        public static string Name(this HelpStatus status) => status switch
        {
            HelpStatus.WaitingForHelp => AppResources.WaitingForHelp,
            HelpStatus.HelpFound => AppResources.HelpFound,
            HelpStatus.DoNotNeedAnymore => AppResources.IDoNotNeedAnymore,
            HelpStatus.Blocked => AppResources.BlockedPerson,
            _ => AppResources.HelpRequestRemoved
        };

        /// <summary>
        /// Blocked shares the removed icon here, unlike in Color, where it gets the error colour.
        /// </summary>
        public static string Icon(this HelpStatus status) => status switch
        {
            HelpStatus.WaitingForHelp => "StatusActive.svg",
            HelpStatus.HelpFound or HelpStatus.DoNotNeedAnymore => "StatusDone.svg",
            _ => "StatusRemoved.svg"
        };

        /// <summary>
        /// Any unlisted status, Unpublished included, takes BoardUnPublishStatusColor.
        /// </summary>
        public static Color Color(this HelpStatus status) => status switch
        {
            HelpStatus.WaitingForHelp => IxroliaColors.SuccessColor,
            HelpStatus.HelpFound or HelpStatus.DoNotNeedAnymore => IxroliaColors.PrimaryColor,
            HelpStatus.Blocked => IxroliaColors.ErrorColor,
            _ => IxroliaColors.BoardUnPublishStatusColor
        };
    }
}
