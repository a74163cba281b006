/*
 * Builds a centred question with two buttons. Yes records in Preferences that the app was rated,
 * asks the registered IAppRatingService for a review, then closes the popup through DialogManager.
 * Not now only closes the popup.
 */
using Ixrolia.CustomControls;
using Ixrolia.DependencyServices;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Popups
{
    /// <summary>
    /// Asks the user to rate the app; rating is asked for once, then the question is not shown
    /// again.
    /// </summary>
    public class AppReviewPopup : ContentView
    {
        public AppReviewPopup()
        {
            Content = new StackLayout
            {
                Padding = 20,
                Spacing = 15,
                Children =
                {
                    new Label16Bold { Text = AppResources.RateOurApplication, HorizontalTextAlignment = TextAlignment.Center },
                    new Button
                    {
                        Text = AppResources.Yes,
                        Command = new CustomCommand(async () =>
                        {
                            // The flag is stored before the review request, so it is set even when
                            // no rating service is registered and the request is skipped.
                            Preferences.Set(CacheKeys.IsRatedBefore, true);
                            DependencyService.Get<IAppRatingService>()?.RequestReview();
                            await DialogManager.CloseActionPopup();
                        })
                    },
                    new Button { Text = AppResources.NotNow, Command = DialogManager.CloseActionPopupCommand }
                }
            };
        }
    }
}
