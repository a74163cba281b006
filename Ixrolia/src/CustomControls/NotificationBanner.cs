using Ixrolia.DependencyServices;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// A strip asking to turn notifications on, shown only while the platform reports them off;
    /// tapping it explains why (PopupText). It checks again on NotificationBannerCheckStatus.
    /// </summary>
    public class NotificationBanner : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(NotificationBanner));
        public static readonly BindableProperty PopupTextProperty = BindableProperty.Create(nameof(PopupText), typeof(string), typeof(NotificationBanner));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string PopupText { get => (string)GetValue(PopupTextProperty); set => SetValue(PopupTextProperty, value); }

        public NotificationBanner()
        {
            IsVisible = false;
            var label = new Label14 { Margin = new Thickness(20, 10) };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Content = label;
            BackgroundColor = IxroliaColors.WarningColor;
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new CustomCommand(async () => await DialogManager.ShowInformationPopup(DialogType.Warning, PopupText))
            });
            Event.Subscribe(EventType.NotificationBannerCheckStatus, CheckStatus);
            CheckStatus();
        }

        /// <summary>
        /// Without a platform checker nothing says notifications are off, so the banner stays hidden.
        /// </summary>
        private async void CheckStatus()
        {
            var checker = DependencyService.Get<INotificationPermissionChecker>();
            IsVisible = checker != null && !await checker.CheckPermission();
        }
    }
}
