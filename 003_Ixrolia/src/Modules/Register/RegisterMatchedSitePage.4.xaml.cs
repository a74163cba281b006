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
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterMatchedSitePage"/> class.
        /// </summary>
        public RegisterMatchedSitePage()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the data template.
        /// </summary>
        /// <returns>The data template.</returns>
        DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each row that is created, so every row gets its own
            // controls and recognizers; none are shared between rows.
            return new DataTemplate(() =>
            {
                // Spacing 0 keeps the divider directly against the content grid with no gap
                // between them.
                StackLayout stackRootLayout = new StackLayout()
                {
                    Spacing = 0
                };

                Grid gridContent = new Grid()
                {
                    Padding = new Thickness(20),
                    BackgroundColor = Color.White,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                //Site Name Label
                Label14Bold lblPendingSiteItemSiteName = new Label14Bold()
                {
                    AutomationId = $"{nameof(RegisterMatchedSitePage)}_PendingSiteItemSiteName_Label"
                };
                lblPendingSiteItemSiteName.SetBinding(Label.TextProperty, new Binding(nameof(SiteItem.SiteName)));
                gridContent.Children.Add(lblPendingSiteItemSiteName);

                //ProfileName Label
                Label14 lblPendingSiteItemSSC = new Label14()
                {
                    AutomationId = $"{nameof(RegisterMatchedSitePage)}_PendingSiteItemProfileName_Label"
                };

                // Row 1 puts the profile name under the site name, which stays in row 0 and column
                // 0 because no row or column is set on it.
                lblPendingSiteItemSSC.SetValue(Grid.RowProperty, 1);
                lblPendingSiteItemSSC.SetBinding(Label.TextProperty, new Binding(nameof(SiteItem.ProfileName)));
                gridContent.Children.Add(lblPendingSiteItemSSC);

                //Leave Site Icon
                TapGestureRecognizer tapLeaveSiteIcon = new TapGestureRecognizer();
                // The row's BindingContext is the site item, so the command is read from the page
                // root's BindingContext through RegisterMatchedSiteRoot instead of from the item.
                tapLeaveSiteIcon.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShowLeaveSitePopupCommand", source: RegisterMatchedSiteRoot));
                // "." passes the whole bound SiteItem as the parameter, so the command knows which
                // site the user wants to leave.
                tapLeaveSiteIcon.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                // A second recognizer is created for the label because a recognizer instance is
                // added to only one view here; both run the same command with the same item.
                TapGestureRecognizer tapLeaveSiteLabel = new TapGestureRecognizer();
                tapLeaveSiteLabel.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShowLeaveSitePopupCommand", source: RegisterMatchedSiteRoot));
                tapLeaveSiteLabel.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                StackLayout stackCloseIcon = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new SvgView
                        {
                            Margin = new Thickness(7,0,0,0),
                            AutomationId = $"{nameof(RegisterMatchedSitePage)}_PendingSiteItemDelete_Icon",
                            Image = "Close.svg",
                            ImageColor = (Color)Application.Current.Resources["ErrorColor"],
                            SvgHeight = 12,
                            SvgWidth = 12,
                            VerticalOptions = LayoutOptions.Center,
                            GestureRecognizers =
                            {
                                tapLeaveSiteIcon
                            }
                        },
                        new Label12
                        {
                            AutomationId = $"{nameof(RegisterMatchedSitePage)}_PendingSiteItemDelete_Label",
                            Text = AppResources.LeaveSite,
                            TextColor = (Color)Application.Current.Resources["ErrorColor"],
                            VerticalOptions = LayoutOptions.Center,
                            GestureRecognizers =
                            {
                                tapLeaveSiteLabel
                            }
                        },
                    }
                };

                // Spanning both rows in the Auto-width second column centres the leave control
                // beside the site and profile names instead of aligning it with one of them.
                stackCloseIcon.SetValue(Grid.RowSpanProperty, 2);
                stackCloseIcon.SetValue(Grid.ColumnProperty, 1);
                gridContent.Children.Add(stackCloseIcon);

                stackRootLayout.Children.Add(gridContent);
                // The 2-unit grey BoxView after the padded grid acts as the divider between rows.
                stackRootLayout.Children.Add(new BoxView
                {
                    Color = (Color)Application.Current.Resources["LightGray"],
                    HeightRequest = 2,
                });

                return stackRootLayout;
            });
        }

        #endregion
    }
}
