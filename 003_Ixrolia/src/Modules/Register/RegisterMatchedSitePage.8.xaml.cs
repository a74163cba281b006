using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        /// <summary>
        /// Builds one list entry in code: a grid with the bound site and profile names, plus a join
        /// icon and label, followed by a separator. The entry's binding context is the matched site
        /// item itself.
        /// </summary>
        private object LoadMatchedSiteItemTemplate()
        {
            // Spacing 0 keeps the separator flush against the grid, so entries read as one
            // continuous list.
            var rootStackLayoutView = new StackLayout() { Spacing = 0 };

            var siteGrid = new Grid()
            {
                Padding = new Thickness(20),
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var siteNameLabel = new Label14Bold()
            {
                AutomationId = "RegisterMatchedSitePage_MatchSiteItemSiteName_Label"
            };
            siteNameLabel.SetBinding(Label.TextProperty, new Binding("SiteName"));
            siteGrid.Children.Add(siteNameLabel);

            var profileNameLabel = new Label14();
            Grid.SetRow(profileNameLabel, 1);
            profileNameLabel.AutomationId = "RegisterMatchedSitePage_MatchSiteItemProfileName_Label";
            profileNameLabel.SetBinding(Label.TextProperty, new Binding("ProfileName"));
            siteGrid.Children.Add(profileNameLabel);

            var joinStackLayout = new StackLayout();
            // Spanning both rows in the Auto column keeps the join control vertically centred
            // beside the two stacked name labels.
            Grid.SetRowSpan(joinStackLayout, 2);
            Grid.SetColumn(joinStackLayout, 1);
            joinStackLayout.Orientation = StackOrientation.Horizontal;
            joinStackLayout.VerticalOptions = LayoutOptions.Center;

            var joinIcon = new SvgView()
            {
                Margin = new Thickness(7, 0, 0, 0),
                AutomationId = "RegisterMatchedSitePage_MatchSiteItemJoin_Icon"
            };
            joinIcon.SetValue(SvgView.ImageProperty, "PlusIcon.svg");
            joinIcon.ImageColor = FindColorResource("SuccessColor");
            joinIcon.SetValue(SvgView.SvgHeightProperty, 14);
            joinIcon.SetValue(SvgView.SvgWidthProperty, 14);
            joinIcon.VerticalOptions = LayoutOptions.Center;

            var joinIconTapGestureRecognizer = new TapGestureRecognizer();
            // The item's own context is the site, so the command is reached through the page
            // root's BindingContext; binding "JoinToTappedSiteCommand" directly would look for it
            // on the site item.
            joinIconTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: RegisterMatchedSiteRoot));
            // "." passes the whole site item as the parameter, so the join command receives the
            // tapped site rather than a single field.
            joinIconTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            joinIcon.GestureRecognizers.Add(joinIconTapGestureRecognizer);
            joinStackLayout.Children.Add(joinIcon);

            var joinLabel = new Label12()
            {
                AutomationId = "RegisterMatchedSitePage_MatchSiteItemJoin_Label",
                Text = AppResources.JoinSite
            };
            joinLabel.TextColor = FindColorResource("SuccessColor");
            joinLabel.VerticalOptions = LayoutOptions.Center;

            var joinLabelTapGestureRecognizer = new TapGestureRecognizer();
            // The label gets its own recognizer with the same command and parameter, so tapping
            // either the icon or the text joins the same site.
            joinLabelTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: RegisterMatchedSiteRoot));
            joinLabelTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            joinLabel.GestureRecognizers.Add(joinLabelTapGestureRecognizer);
            joinStackLayout.Children.Add(joinLabel);

            siteGrid.Children.Add(joinStackLayout);
            rootStackLayoutView.Children.Add(siteGrid);

            var separator = new BoxView()
            {
                HeightRequest = 2
            };
            separator.Color = FindColorResource("LightGray");
            rootStackLayoutView.Children.Add(separator);

            return rootStackLayoutView;
        }

        /// <summary>
        /// Page resources take precedence; otherwise the key must exist in the application
        /// resources, or the indexer throws for a missing key.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                // The cast throws if the resource under this key is not a Color.
                return (Color)value;
            }

            return (Color)Application.Current.Resources[key];
        }
    }
}
