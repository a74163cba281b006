/*
 * Shows and hides a popup for one page in answer to events whose names end with that page's Id.
 * Setting ParentPage subscribes to both events. A show event builds the popup's template inside a
 * rounded box and makes the parent view, used as the dimmed background, visible. A close event, or
 * a background tap when the popup allows it, reverses that. Popup holds the open popup, and Hide
 * does nothing while it is null.
 */
using System;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Hosts the action popups of one page (DialogManager's Show...Popup), shown and closed through
    /// events keyed by that page's Id, in the centre of the page over a dimmed background.
    /// </summary>
    public class PopupInnerContent : ContentView
    {
        /// <summary>
        /// Typed as object so either a NavigationPage or a plain Page can be bound.
        /// </summary>
        public static readonly BindableProperty ParentPageProperty =
            BindableProperty.Create(nameof(ParentPage), typeof(object), typeof(PopupInnerContent), propertyChanged: ParentChanged);

        public object ParentPage
        {
            get => GetValue(ParentPageProperty);
            set => SetValue(ParentPageProperty, value);
        }

        private PopupInnerContentDto Popup { get; set; }

        private static void ParentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // For a NavigationPage the Id is taken from the page it shows at the moment of
            // setting; anything that is not a Page leaves the key empty and nothing is subscribed.
            var pageId = newValue switch
            {
                NavigationPage { CurrentPage: { } currentPage } => currentPage.Id.ToString(),
                Page page => page.Id.ToString(),
                _ => string.Empty
            };

            if (!string.IsNullOrEmpty(pageId))
                ((PopupInnerContent)bindable).InitTemplate(pageId);
        }

        private void InitTemplate(string pageId)
        {
            // Events may come from any thread, so showing is moved to the main thread.
            Event.Subscribe<PopupInnerContentDto>($"ShowActionPopup_{pageId}", popup => Device.BeginInvokeOnMainThread(() => Show(popup)));

            // The callback always runs, also when no popup is open: DialogManager waits for it.
            Event.Subscribe<Action>($"CloseActionPopup_{pageId}", callback => Device.BeginInvokeOnMainThread(() =>
            {
                Hide();
                callback?.Invoke();
            }));
        }

        private void Show(PopupInnerContentDto popup)
        {
            // The parent must be a View, since it serves as the background that is shown and
            // hidden.
            if (popup?.ItemTemplate == null || !(Parent is View background))
                return;

            Popup = popup;
            // A template may give a View or a ViewCell; for a ViewCell its View is placed in the
            // box.
            var content = popup.ItemTemplate.CreateContent();
            Content = new RoundedStackLayout
            {
                Margin = new Thickness(20, 0),
                CornerRadius = 10,
                IsClippedToBounds = popup.InnerIsClippedToBounds,
                BackgroundColor = popup.RoundedLayoutBackgroundColor,
                VerticalOptions = popup.IsAppearOnTop ? LayoutOptions.Start : LayoutOptions.Center,
                Children = { content as View ?? ((ViewCell)content).View }
            };

            // Cleared first so taps from an earlier popup do not stack up on the background.
            background.GestureRecognizers.Clear();
            background.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new CustomCommand(() =>
                {
                    if (Popup?.CloseWhenBackgroundClick == true)
                        Hide();
                })
            });

            // -1 restores automatic height and TranslationY 0 brings the background back from
            // below the screen, undoing Hide.
            background.HeightRequest = -1;
            background.TranslationY = TranslationY = 0;
            background.Opacity = 1;
        }

        private void Hide()
        {
            if (Popup == null || !(Parent is View background))
                return;

            // Cleared before the layout changes so a second close, e.g. a background tap right
            // after a close event, returns early.
            Popup = null;
            background.Opacity = 0;
            background.HeightRequest = 0;
            // Moving both down by the device height puts them below the visible screen until the
            // next Show.
            background.TranslationY = TranslationY = App.DeviceHeight;
            Content = null;
        }
    }
}
