using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Ixrolia.Core.View;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.NewsFeed;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Core.Helpers;
using Ixrolia.Core.ViewModel;
using Plugin.Messaging;
using Ixrolia.Modules.NewsFeed.Models;
using Syncfusion.SfBusyIndicator.XForms;
using Lottie.Forms;
using Ixrolia.Core.DependencyServices;
using Ixrolia.CustomControls;
using Ixrolia.Interfaces;

namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private const int PlaceholderCardCount = 4;

        /// <summary>
        /// Each call of the template factory builds a fresh row, so every templated item gets its
        /// own views and no parent is shared.
        /// </summary>
        private DataTemplate CreatePlaceholderCardsTemplate()
        {
            return new DataTemplate(CreatePlaceholderCardsView);
        }

        private View CreatePlaceholderCardsView()
        {
            var scrollView = new CustomScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            // Bouncing is switched off so the row does not rubber-band past its ends while the
            // user scrolls the placeholders.
            scrollView.SetValue(CustomScrollView.EnableBouncesProperty, false);
            scrollView.SetValue(CustomScrollView.EnableContentAdjustProperty, false);

            // Left padding of 20 with spacing of 10 gives four 120-wide cards a content width of
            // 20 + 4×120 + 3×10 = 530.
            var cardsLayout = new StackLayout
            {
                Padding = new Thickness(20, 0, 0, 0),
                HeightRequest = 75,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };

            for (var index = 0; index < PlaceholderCardCount; index++)
            {
                cardsLayout.Children.Add(new Frame
                {
                    Padding = new Thickness(0),
                    BackgroundColor = GetPlaceholderColor(),
                    CornerRadius = 3f,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120
                });
            }

            scrollView.Content = cardsLayout;
            return scrollView;
        }

        private Color GetPlaceholderColor()
        {
            // The page's own resources are looked up first; when they lack "LightGray", the
            // app-wide dictionary is used. A missing key there throws, and a non-Color value fails
            // the cast.
            if (Resources != null && Resources.TryGetValue("LightGray", out var value))
            {
                return (Color)value;
            }

            return (Color)Application.Current.Resources["LightGray"];
        }
    }
}
