using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        private DataTemplate CreatePendingSiteItemTemplate()
        {
            // The factory runs once per list item, so every entry gets its own views and bindings.
            return new DataTemplate(() =>
            {
                var root = new StackLayout
                {
                    Spacing = 0d
                };

                var itemGrid = new Grid
                {
                    Padding = new Thickness(20d),
                    BackgroundColor = Color.White,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                var siteNameLabel = new Label14Bold
                {
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemSiteName_Label"
                };
                // With no row or column set, the site name sits in row 0, column 0.
                siteNameLabel.SetBinding(Label.TextProperty, nameof(SiteItem.SiteName));
                itemGrid.Children.Add(siteNameLabel);

                var profileNameLabel = new Label14
                {
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemProfileName_Label"
                };
                Grid.SetRow(profileNameLabel, 1);
                profileNameLabel.SetBinding(Label.TextProperty, nameof(SiteItem.ProfileName));
                itemGrid.Children.Add(profileNameLabel);

                var deleteLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center
                };
                // Spanning both rows keeps the cancel icon and link centred beside the site name
                // and profile name together.
                Grid.SetRowSpan(deleteLayout, 2);
                Grid.SetColumn(deleteLayout, 1);

                var deleteIcon = new SvgView
                {
                    Margin = new Thickness(7d, 0d, 0d, 0d),
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Icon",
                    VerticalOptions = LayoutOptions.Center
                };
                deleteIcon.SetValue(SvgView.ImageProperty, "back_arrow.svg");
                deleteIcon.ImageColor = GetColorResource("VelledorBlueColor");
                deleteIcon.SetValue(SvgView.SvgHeightProperty, 16);
                deleteIcon.SetValue(SvgView.SvgWidthProperty, 16);
                // The icon and the label each get their own recognizer from a fresh call, so both
                // taps carry the same bindings without sharing one instance.
                deleteIcon.GestureRecognizers.Add(CreateDeletePendingSiteTap());
                deleteLayout.Children.Add(deleteIcon);

                var deleteLabel = new Label12
                {
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Label",
                    Text = AppResources.Cancel,
                    TextColor = GetColorResource("VelledorBlueColor"),
                    VerticalOptions = LayoutOptions.Center
                };
                deleteLabel.GestureRecognizers.Add(CreateDeletePendingSiteTap());
                deleteLayout.Children.Add(deleteLabel);

                itemGrid.Children.Add(deleteLayout);
                root.Children.Add(itemGrid);

                var separator = new BoxView
                {
                    HeightRequest = 2d,
                    Color = GetColorResource("LightGray")
                };
                // Added after the grid, so every entry ends with a 2-unit divider.
                root.Children.Add(separator);

                return root;
            });
        }

        private TapGestureRecognizer CreateDeletePendingSiteTap()
        {
            var tap = new TapGestureRecognizer();
            // Inside the template the BindingContext is the SiteItem, so the command is bound
            // through the named page root to reach the page's view model instead.
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.DeletePendingSiteCommand", source: this.FindByName<Element>("RegisterMatchedSiteRoot")));
            // The "." path passes the tapped SiteItem itself as the parameter, so the command
            // knows which pending site to delete.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            return tap;
        }

        private Color GetColorResource(string key)
        {
            // Page resources take precedence over application resources. A key missing from both
            // makes the indexer throw, and a value that is not a Color makes the cast throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }
    }
}
