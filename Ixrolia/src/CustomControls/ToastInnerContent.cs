/*
 * Shows the toasts published for one page. Setting ParentPage subscribes to the Event key
 * ShowToast_ followed by that page's Id, and each toast received replaces the view's content with
 * a coloured frame. After the toast's delay the view fades out and moves off-screen, unless a
 * newer toast has arrived in the meantime; a counter decides which.
 */
using System.Threading.Tasks;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Shows one page's toasts (DialogManager.ShowToast) at the bottom of the page for their delay,
    /// coloured by their ToastType.
    /// </summary>
    public class ToastInnerContent : ContentView
    {
        public static readonly BindableProperty ParentPageProperty =
            BindableProperty.Create(nameof(ParentPage), typeof(object), typeof(ToastInnerContent), propertyChanged: ParentChanged);

        public object ParentPage
        {
            get => GetValue(ParentPageProperty);
            set => SetValue(ParentPageProperty, value);
        }

        private int _shownToastCount;

        private static void ParentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // NavigationPage is tested first because it is also a Page. A NavigationPage whose
            // CurrentPage is null falls through to the Page arm and uses its own Id, and any other
            // value yields an empty id and no subscription.
            var pageId = newValue switch
            {
                NavigationPage { CurrentPage: { } currentPage } => currentPage.Id.ToString(),
                Page page => page.Id.ToString(),
                _ => string.Empty
            };

            if (!string.IsNullOrEmpty(pageId))
                Event.Subscribe<ToastInnerContentDto>($"ShowToast_{pageId}", toast => ((ToastInnerContent)bindable).Show(toast));
        }

        private async void Show(ToastInnerContentDto toast)
        {
            // Example: toast A gets number 1, and toast B, arriving during A's delay, gets 2. When
            // A's delay ends, 1 differs from 2, so A returns early and B stays until its own delay
            // ends.
            var toastNumber = ++_shownToastCount;
            Content = new Frame
            {
                Padding = 15,
                CornerRadius = 8,
                HasShadow = false,
                BackgroundColor = toast.ToastType switch
                {
                    ToastType.Success => IxroliaColors.SuccessColor,
                    ToastType.Warning => IxroliaColors.WarningColor,
                    ToastType.Error => IxroliaColors.ErrorToastColor,
                    _ => IxroliaColors.DefaultTextColor
                },
                Content = new Label { Text = toast.Message, TextColor = Color.White }
            };
            TranslationY = 0;
            Opacity = 1;

            await Task.Delay(toast.ToastDelay);

            // A newer toast keeps the place.
            if (toastNumber != _shownToastCount)
                return;

            Opacity = 0;
            // Moves the view down by the full device height as well as hiding it, so the cleared
            // view also sits outside the page.
            TranslationY = App.DeviceHeight;
            Content = null;
        }
    }
}
