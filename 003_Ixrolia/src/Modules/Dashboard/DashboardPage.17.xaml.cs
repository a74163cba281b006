using Ixrolia.Services;
using Ixrolia.Core;
using Xamarin.Essentials;
using Ixrolia.Modules.NewsFeed.Views;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.NewsFeed.Models;
using MvvmHelpers;
using Ixrolia.Modules.SiteBoard.Views;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Modules.SpecialOffers.Views;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Xamarin.Forms;

namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private DataTemplate CreateNewsFeedTemplate()
        {
            // The factory builds a fresh tree on every call, so each templated instance gets its
            // own controls and bindings.
            return new DataTemplate(() =>
            {
                // A Grid with no rows puts both children in the same cell, one on top of the
                // other.
                var root = new Grid();

                var feedLayout = new StackLayout
                {
                    AutomationId = "DashboardPage_NewsFeed_Layout",
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0d
                };
                feedLayout.SetValue(BindableLayout.ItemTemplateProperty, LookupResource("FeedItemTemplate"));
                // Items come from the view model's Feeds; each item is rendered with
                // FeedItemTemplate from line 37.
                feedLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(DashboardPageViewModel.Feeds));
                // The feed and the not-found grid bind the same IsFeedNotFoundVisible flag, the
                // feed through the reverse converter, so exactly one of the two is visible at a
                // time.
                feedLayout.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding(nameof(DashboardPageViewModel.IsFeedNotFoundVisible),
                        converter: LookupResource("BoolToReverseConverter") as IValueConverter));
                root.Children.Add(feedLayout);

                var notFoundLayout = new Grid
                {
                    Padding = new Thickness(20d, 30d, 20d, 20d),
                    AutomationId = "DashboardPage_NewsFeedNotFound_Layout",
                    VerticalOptions = LayoutOptions.Start,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Star }
                    }
                };
                notFoundLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(DashboardPageViewModel.IsFeedNotFoundVisible));

                var notFoundIcon = new SvgView
                {
                    AutomationId = "DashboardPage_NewsFeedNotFound_Icon",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                notFoundIcon.SetValue(SvgView.FitTypeProperty, FitType.HorizontalFill);
                notFoundIcon.SetValue(SvgView.HorizontalMarginProperty, 40);
                notFoundIcon.SetValue(SvgView.ImageProperty, "DashboardPage_NewsFeed_NotFound.svg");
                notFoundIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                notFoundIcon.SetValue(SvgView.SvgHeightProperty, 250);
                notFoundIcon.SetValue(SvgView.SvgWidthProperty, 250);
                notFoundLayout.Children.Add(notFoundIcon);

                var notFoundDescription = new Label16
                {
                    Margin = new Thickness(10d, 20d),
                    AutomationId = "DashboardPage_NewsFeedNotFoundDescription_Label",
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = AppResources.NoAnnouncementInThisArea
                };
                // Row 0 is Auto and sized to the 250×250 icon; row 1 is Star and holds the
                // wrapping message underneath it.
                Grid.SetRow(notFoundDescription, 1);
                notFoundLayout.Children.Add(notFoundDescription);

                root.Children.Add(notFoundLayout);
                return root;
            });
        }

        /// <summary>
        /// Looks in the page's resources first and then the application's, so a page-level key
        /// hides an app-level one with the same name. Returns null when neither has the key.
        /// </summary>
        private object LookupResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
