/*
 * Builds, in code, the item view for the list of matched sites on the registration page. The
 * constructor subscribes to BindingContextChanged, and when a view model is set, the handler gives
 * it a LoadDataTemplate factory. Each call of that factory creates new controls: a two-row grid
 * with the site and profile names on the left, join controls on the right and a thin divider
 * below. Tapping the join icon or its label runs the page view model's join command with the
 * tapped item.
 */
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSite : Ixrolia.Core.View.BaseViewPage
    {
        public RegisterMatchedSite()
        {
            InitializeComponent();

            // The factory can only be handed over once a view model exists, so it is assigned here
            // rather than in the constructor, and each new binding context gets its own factory.
            BindingContextChanged += MatchedSitePage_BindingContextChanged;
        }

        private void MatchedSitePage_BindingContextChanged(object sender, System.EventArgs e)
        {
            (BindingContext as RegisterMatchedSiteViewModel).LoadDataTemplate = () =>
            {
                // No row or column is set, so the site name sits at row 0, column 0 of the grid.
                var siteNameLabel = new CustomControls.Label14Bold { AutomationId = "RegisterMatchedSitePage_MatchSiteItemSiteName_Label" };
                siteNameLabel.SetBinding(Label.TextProperty, "SiteName");

                var profileNameLabel = new CustomControls.Label14 { AutomationId = "RegisterMatchedSitePage_MatchSiteItemProfileName_Label" };
                Grid.SetRow(profileNameLabel, 1);
                profileNameLabel.SetBinding(Label.TextProperty, "ProfileName");

                var joinIconTap = new TapGestureRecognizer();
                // Inside an item the binding context is the item, so the command path is resolved
                // against this page to reach the page view model's command. The "." parameter
                // binding passes the bound item itself.
                joinIconTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: this));
                joinIconTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var joinIcon = new CustomControls.SvgView
                {
                    Margin = new Thickness(7, 0, 0, 0),
                    AutomationId = "RegisterMatchedSitePage_MatchSiteItemJoin_Icon",
                    Image = "PlusIcon.svg",
                    ImageColor = (Color)Application.Current.Resources["SuccessColor"],
                    SvgHeight = 14,
                    SvgWidth = 14,
                    VerticalOptions = LayoutOptions.Center
                };
                joinIcon.GestureRecognizers.Add(joinIconTap);

                // The label gets its own recognizer with the same bindings, so a tap on either the
                // icon or the text joins the same site.
                var joinLabelTap = new TapGestureRecognizer();
                joinLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: this));
                joinLabelTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var joinLabel = new CustomControls.Label12
                {
                    AutomationId = "RegisterMatchedSitePage_MatchSiteItemJoin_Label",
                    Text = AppResources.JoinToSitePage_SiteyeKatil,
                    TextColor = (Color)Application.Current.Resources["SuccessColor"],
                    VerticalOptions = LayoutOptions.Center
                };
                joinLabel.GestureRecognizers.Add(joinLabelTap);

                var joinStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    Children = { joinIcon, joinLabel }
                };
                // The stack spans both rows in the Auto-width second column, which centres it
                // beside the two name lines, while the Star column gives the names the remaining
                // width.
                Grid.SetRowSpan(joinStack, 2);
                Grid.SetColumn(joinStack, 1);

                return new StackLayout { Spacing = 0, Children = {
                        new Grid{
                             // The white padded grid holds the item content, and the 2-unit
                             // BoxView after it separates this item from the next.
                             Padding=20,
                             BackgroundColor=Color.White,
                             ColumnDefinitions = new ColumnDefinitionCollection
                             {
                                 new ColumnDefinition { Width = GridLength.Star },
                                 new ColumnDefinition { Width = GridLength.Auto }
                             },
                             RowDefinitions = new RowDefinitionCollection
                             {
                                 new RowDefinition { Height = GridLength.Auto },
                                 new RowDefinition { Height = GridLength.Auto }
                             },
                             Children =
                             {
                                   siteNameLabel,
                                   profileNameLabel,
                                   joinStack
                             }
                        },
                        new BoxView { HeightRequest=2, Color=(Color)Application.Current.Resources["LightGray"] } }
                };
            };
        }
    }
}
