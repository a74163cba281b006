using Xamarin.Forms;

namespace Ixrolia
{
    /// <summary>
    /// Colors that set in <see cref="BaseStyle"/> can be used with this for quick usage.
    /// Example Usage : 
    /// WithComponent.BackgroundColor = <see cref="IxroliaColors.PrimaryColor"/>
    /// </summary>
    public struct IxroliaColors
    {
        /// <summary>
        /// PrimaryColor.
        /// </summary>
        public static readonly Color PrimaryColor = (Color)Application.Current.Resources[nameof(PrimaryColor)];

        /// <summary>
        /// VelledorBlueColor.
        /// </summary>
        public static readonly Color VelledorBlueColor = (Color)Application.Current.Resources[nameof(VelledorBlueColor)];

        /// <summary>
        /// SurveyColor.
        /// </summary>
        public static readonly Color SurveyColor = (Color)Application.Current.Resources[nameof(SurveyColor)];

        /// <summary>
        /// AnnouncementColor.
        /// </summary>
        public static readonly Color AnnouncementColor = (Color)Application.Current.Resources[nameof(AnnouncementColor)];

        /// <summary>
        /// NotificationColor.
        /// </summary>
        public static readonly Color NotificationColor = (Color)Application.Current.Resources[nameof(NotificationColor)];

        /// <summary>
        /// DefaultTextColor.
        /// </summary>
        public static readonly Color DefaultTextColor = (Color)Application.Current.Resources[nameof(DefaultTextColor)];

        /// <summary>
        /// DefaultBorderColor.
        /// </summary>
        public static readonly Color DefaultBorderColor = (Color)Application.Current.Resources[nameof(DefaultBorderColor)];

        //Alert Colors
        /// <summary>
        /// ErrorColor.
        /// </summary>
        public static readonly Color ErrorColor = (Color)Application.Current.Resources[nameof(ErrorColor)];

        /// <summary>
        /// ErrorToastColor.
        /// </summary>
        public static readonly Color ErrorToastColor = (Color)Application.Current.Resources[nameof(ErrorToastColor)];

        /// <summary>
        /// WarningColor.
        /// </summary>
        public static readonly Color WarningColor = (Color)Application.Current.Resources[nameof(WarningColor)];

        /// <summary>
        /// SuccessColor.
        /// </summary>
        public static readonly Color SuccessColor = (Color)Application.Current.Resources[nameof(SuccessColor)];

        /// <summary>
        /// DarkGray.
        /// </summary>
        public static readonly Color DarkGray = (Color)Application.Current.Resources[nameof(DarkGray)];

        /// <summary>
        /// LightGray.
        /// </summary>
        public static readonly Color LightGray = (Color)Application.Current.Resources[nameof(LightGray)];

        /// <summary>
        /// LightTextColor.
        /// </summary>
        public static readonly Color LightTextColor = (Color)Application.Current.Resources[nameof(LightTextColor)];

        /// <summary>
        /// SeparatorColor.
        /// </summary>
        public static readonly Color SeparatorColor = (Color)Application.Current.Resources[nameof(SeparatorColor)];

        /// <summary>
        /// BoardUnPublishStatusColor.
        /// </summary>
        public static readonly Color BoardUnPublishStatusColor = (Color)Application.Current.Resources[nameof(BoardUnPublishStatusColor)];

        /// <summary>
        /// TransparentHelpBackgroundColor.
        /// </summary>
        public static readonly Color TransparentHelpBackgroundColor = (Color)Application.Current.Resources[nameof(TransparentHelpBackgroundColor)];

        /// <summary>
        /// TransparentAdBackgroundColor.
        /// </summary>
        public static readonly Color TransparentAdBackgroundColor = (Color)Application.Current.Resources[nameof(TransparentAdBackgroundColor)];

        /// <summary>
        /// TransparentRideBackgroundColor.
        /// </summary>
        public static readonly Color TransparentRideBackgroundColor = (Color)Application.Current.Resources[nameof(TransparentRideBackgroundColor)];

        /// <summary>
        /// AdBackgroundColor.
        /// </summary>
        public static readonly Color AdBackgroundColor = (Color)Application.Current.Resources[nameof(AdBackgroundColor)];

        /// <summary>
        /// HelpBackgroundColor.
        /// </summary>
        public static readonly Color HelpBackgroundColor = (Color)Application.Current.Resources[nameof(HelpBackgroundColor)];
    }
}
