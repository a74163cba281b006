/*
 * Builds the register page that lists sites in three bindable layouts and gives each row an
 * action: leaving one of the user's sites, cancelling a pending one, or joining a matched one. The
 * constructor creates the view model, loads the XAML, then attaches a code-built item template to
 * each layout. All three templates build the same row shape. Their taps go to commands on the
 * page's view model, reached through the named root element, and pass the row's own item as the
 * parameter. Colors come from the page's resources first and the application's second, except in
 * the leave-site template, which reads the application's resources only.
 */
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        /// <summary>
        /// Takes the flag that decides whether the view model shows a settings icon and passes it
        /// on to the view model.
        /// </summary>
        public RegisterMatchedSitePage(bool showSettingsIcon)
        {
            // The bool is wrapped in an Autofac TypedParameter, which fills a constructor argument
            // of type bool when the view model is resolved.
            InitViewModel<RegisterMatchedSitePageViewModel>(new TypedParameter(typeof(bool), showSettingsIcon));
            // This must run before the templates below are set, because their tap bindings use the
            // element named RegisterMatchedSiteRoot, which the XAML creates; without it the field
            // is null and FindByName finds nothing.
            InitializeComponent();

            // The rows are built in code: the site's names and the action each list offers.
            BindableLayout.SetItemTemplate(MySitesLayout, LoadDataTemplate());
            BindableLayout.SetItemTemplate(PendingSitesLayout, CreatePendingSiteItemTemplate());
            // Unlike the other two, this passes a method group as the template factory; it is
            // called once per item and builds a fresh row each time.
            BindableLayout.SetItemTemplate(MatchedSitesLayout, new DataTemplate(LoadMatchedSiteItemTemplate));
        }
        protected override void OnAppearing()
        {
            // The base call runs first so whatever BaseViewPage does on appearing is done before
            // the toolbar item is set.
            base.OnAppearing();

            // The pattern check skips the call when the binding context is null or another type,
            // so no toolbar item is set in that case.
            if (BindingContext is RegisterMatchedSitePageViewModel vm) vm.SetToolbarItem();
        }

        /// <summary>
        /// Loads the data template.
        /// </summary>
        /// <returns>The data template.</returns>
        DataTemplate LoadDataTemplate()
        {
            // The factory runs once per item in MySitesLayout; each row is a white padded grid
            // above a 2-unit light gray separator, with the site name in row 0, the profile name
            // in row 1 and the leave-site action in column 1.
            return new DataTemplate(() =>
            {
                StackLayout stackRootLayout = new StackLayout()
                {
                    Spacing = 0
                };

                // The star column takes the width left over for the two labels; the auto column is
                // sized by the action stack.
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
                // Resolved against the row's item, which each template instance gets as its
                // binding context from the layout.
                lblPendingSiteItemSiteName.SetBinding(Label.TextProperty, new Binding(nameof(SiteItem.SiteName)));
                gridContent.Children.Add(lblPendingSiteItemSiteName);

                //ProfileName Label
                Label14 lblPendingSiteItemSSC = new Label14()
                {
                    AutomationId = $"{nameof(RegisterMatchedSitePage)}_PendingSiteItemProfileName_Label"
                };

                // Row 1 places the profile name under the site name; the site name label stays in
                // the default row 0.
                lblPendingSiteItemSSC.SetValue(Grid.RowProperty, 1);
                lblPendingSiteItemSSC.SetBinding(Label.TextProperty, new Binding(nameof(SiteItem.ProfileName)));
                gridContent.Children.Add(lblPendingSiteItemSSC);

                //Leave Site Icon
                TapGestureRecognizer tapLeaveSiteIcon = new TapGestureRecognizer();
                // Inside a row the binding context is the item, so the command is reached through
                // the page root and its BindingContext, the view model.
                tapLeaveSiteIcon.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShowLeaveSitePopupCommand", source: RegisterMatchedSiteRoot));
                // The "." path passes the whole item as the command parameter, which tells the
                // command which site was tapped.
                tapLeaveSiteIcon.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                // The label gets its own recognizer bound the same way, so tapping either the icon
                // or the text opens the leave-site popup.
                TapGestureRecognizer tapLeaveSiteLabel = new TapGestureRecognizer();
                tapLeaveSiteLabel.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ShowLeaveSitePopupCommand", source: RegisterMatchedSiteRoot));
                tapLeaveSiteLabel.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                // Colors here are read straight from the application's resources, so a page-level
                // ErrorColor is not used, and a missing key makes the indexer throw.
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

                // Spanning both rows in the auto column centers the action vertically beside the
                // two labels.
                stackCloseIcon.SetValue(Grid.RowSpanProperty, 2);
                stackCloseIcon.SetValue(Grid.ColumnProperty, 1);
                gridContent.Children.Add(stackCloseIcon);

                stackRootLayout.Children.Add(gridContent);
                // The 2-unit light gray BoxView below the grid is the separator between rows.
                stackRootLayout.Children.Add(new BoxView
                {
                    Color = (Color)Application.Current.Resources["LightGray"],
                    HeightRequest = 2,
                });

                return stackRootLayout;
            });
        }

        /// <summary>
        /// Builds the rows of PendingSitesLayout in the same shape as the leave-site rows, but the
        /// action is a blue back arrow and a Cancel label that both run DeletePendingSiteCommand
        /// with the row's item.
        /// </summary>
        private DataTemplate CreatePendingSiteItemTemplate()
        {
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
                // The string overload of SetBinding creates the same path binding as the explicit
                // Binding objects used in the other templates.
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
                Grid.SetRowSpan(deleteLayout, 2);
                Grid.SetColumn(deleteLayout, 1);

                var deleteIcon = new SvgView
                {
                    Margin = new Thickness(7d, 0d, 0d, 0d),
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Icon",
                    VerticalOptions = LayoutOptions.Center
                };
                deleteIcon.SetValue(SvgView.ImageProperty, "back_arrow.svg");
                // Goes through GetColorResource, so a VelledorBlueColor defined on the page takes
                // precedence over the application's.
                deleteIcon.ImageColor = GetColorResource("VelledorBlueColor");
                deleteIcon.SetValue(SvgView.SvgHeightProperty, 16);
                deleteIcon.SetValue(SvgView.SvgWidthProperty, 16);
                // Each call makes a new recognizer, so the icon and the label each own one while
                // sharing the same command and parameter.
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
                root.Children.Add(separator);

                return root;
            });
        }

        /// <summary>
        /// Looks the root up by name on every call instead of using the generated field; the lookup
        /// succeeds because templates are only instantiated after InitializeComponent has
        /// registered the XAML names.
        /// </summary>
        private TapGestureRecognizer CreateDeletePendingSiteTap()
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.DeletePendingSiteCommand", source: this.FindByName<Element>("RegisterMatchedSiteRoot")));
            // Passes the row's item itself to DeletePendingSiteCommand.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            return tap;
        }

        /// <summary>
        /// Prefers a color defined in the page's own Resources and falls back to the application's;
        /// for example, LightGray defined only at application level is found on the second lookup.
        /// </summary>
        private Color GetColorResource(string key)
        {
            // The cast throws if the stored value is not a Color.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            // Reached when the page has no such key; the application dictionary's indexer throws
            // if the key is missing there too.
            return (Color)Application.Current.Resources[key];
        }

        /// <summary>
        /// Factory for MatchedSitesLayout rows: the same grid and separator, with a green plus icon
        /// and a Join label that both run JoinToTappedSiteCommand on the view model with the tapped
        /// item.
        /// </summary>
        private object LoadMatchedSiteItemTemplate()
        {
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
            // The property names are string literals here rather than nameof, so renaming the
            // item's properties leaves these bindings silently empty.
            siteNameLabel.SetBinding(Label.TextProperty, new Binding("SiteName"));
            siteGrid.Children.Add(siteNameLabel);

            var profileNameLabel = new Label14();
            Grid.SetRow(profileNameLabel, 1);
            profileNameLabel.AutomationId = "RegisterMatchedSitePage_MatchSiteItemProfileName_Label";
            profileNameLabel.SetBinding(Label.TextProperty, new Binding("ProfileName"));
            siteGrid.Children.Add(profileNameLabel);

            var joinStackLayout = new StackLayout();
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
            // Uses FindColorResource, which looks in the page's resources first, then the
            // application's.
            joinIcon.ImageColor = FindColorResource("SuccessColor");
            joinIcon.SetValue(SvgView.SvgHeightProperty, 14);
            joinIcon.SetValue(SvgView.SvgWidthProperty, 14);
            joinIcon.VerticalOptions = LayoutOptions.Center;

            var joinIconTapGestureRecognizer = new TapGestureRecognizer();
            // As in the other templates, the command comes from the root's BindingContext because
            // the row's own context is the item.
            joinIconTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: RegisterMatchedSiteRoot));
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
            // The label carries a separate recognizer with the same bindings, so the text is
            // tappable as well as the icon.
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

            // Returned as object because DataTemplate's factory is a Func of object; the layout
            // uses it as the row view.
            return rootStackLayoutView;
        }

        /// <summary>
        /// Same lookup order as GetColorResource: page resources first, then the application's,
        /// whose indexer throws on a missing key and whose value must be a Color.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (Color)value;
            }

            return (Color)Application.Current.Resources[key];
        }
    }
}
