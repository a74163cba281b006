/*
 * Builds the home tab's whole visual tree in code and binds every changing value by path to the
 * page's BindingContext, so the page itself keeps almost no state beyond the site picker
 * reference. The constructor only sets tab metadata; Init does all the building, and within it the
 * board and feed item templates are registered as page resources before the section builders that
 * look them up. Loading-aware sections pair a placeholder with its real view and swap them on
 * IsDataLoading, and several sections overlay two alternatives in one Grid cell that are toggled
 * by one flag and its reverse. Item templates reach page-level commands by binding through the
 * page or a named root element, passing the tapped item as the parameter. Several helper lookups
 * try the page's resources before the application's, and they differ in whether a missing key
 * throws or yields null.
 */
using Ixrolia.Behaviors;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.Menu;
using Ixrolia.Modules.SiteBoard.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    /// <summary>
    /// The home tab. Its body is built in code when the tab first opens: the site picker, the
    /// balance card, the site's menu, the board strip, the services and campaigns strip and the
    /// news feed, each but the menu with its placeholder while the page loads.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        /// <summary>
        /// Set only by CreateSiteHeader during Init and read by OpenSitePicker. It is null before
        /// Init runs, so OpenSitePicker called earlier would throw a NullReferenceException.
        /// </summary>
        private BorderlessPicker picker_siteChange;

        /// <summary>
        /// Sets only what the tab bar needs, a title and an icon, and attaches
        /// LazyContentPageBehavior. No view model, resources or content exist until Init runs, so
        /// constructing the page builds no views.
        /// </summary>
        public DashboardPage()
        {
            Title = AppResources.Homepage;
            IconImageSource = "anasayfa.png";
            Behaviors.Add(new LazyContentPageBehavior());
        }

        /// <summary>
        /// Builds the page in a fixed order: view model, XAML part, code-built resources, then
        /// content. A second call would reach Resources.Add with keys that are already present, and
        /// ResourceDictionary.Add rejects those with an exception.
        /// </summary>
        public void Init()
        {
            // This is the view model type whose property names the bindings below use, several of
            // them through nameof, such as Feeds and IsFeedNotFoundVisible.
            InitViewModel<DashboardPageViewModel>();
            // Loads the page's XAML part before anything below touches Resources or named
            // elements.
            InitializeComponent();
            // The selector is registered here, before Content is built, because
            // CreateBoardItemsView fetches it with FindResource, and that throws
            // KeyNotFoundException when the key is absent. Each of its three templates is a
            // separate DataTemplate whose factory runs once for every board item it creates.
            Resources.Add("BoardItemTemplateSelector", new BoardItemTemplateSelector
            {
                HelpTemplate = CreateHelpItemTemplate(),
                AdTemplate = CreateAdItemTemplate(),
                RideSharingTemplate = CreateRideSharingItemTemplate()
            });
            // Must exist before CreateNewsFeedView runs. That method reads it with LookupResource,
            // which returns null instead of throwing, so a missing key would leave the feed
            // without an item template rather than fail.
            Resources.Add("FeedItemTemplate", CreateFeedItemTemplate());

            // Sections are created top to bottom in this order, with no spacing between them. Only
            // the site header and the menu are not wrapped in CreateSection, so they stay visible
            // while IsDataLoading is true. The campaign placeholder is read through the page's own
            // Resources indexer, not through FindResource, so it has no application fallback, and
            // its template must produce a View or the cast throws.
            Content = new CustomScrollView
            {
                Content = new StackLayout
                {
                    Spacing = 0,
                    Children =
                    {
                        CreateSiteHeader(),
                        CreateSection(CreateBalanceLoadingView(), CreateBalanceCardView()),
                        CreateMenuView(),
                        CreateSection(CreatePlaceholderCardsView(), CreateBoardItemsView()),
                        CreateSection((View)((DataTemplate)Resources["LoadingCampaignTemplate"]).CreateContent(), CreateServicesView()),
                        CreateSection(CreateFeedLoadingView(), CreateNewsFeedView())
                    }
                }
            };
        }

        /// <summary>
        /// Ignores its argument and runs the picker's own ClickCommand with a null parameter,
        /// opening the same dialog a tap on the picker would. CreateSiteHeader must have run first.
        /// </summary>
        void OpenSitePicker(object e) => picker_siteChange.ClickCommand.Execute(null);

        /// <summary>
        /// A section shows its placeholder while the page loads, then its content.
        /// </summary>
        private static View CreateSection(View placeholder, View content)
        {
            // Both bindings resolve against the section's inherited BindingContext, which is the
            // page's. The placeholder takes IsDataLoading as it is, and the content takes the same
            // flag through BoolToReverseConverter.
            placeholder.SetBinding(IsVisibleProperty, "IsDataLoading");
            // The converter is read from the application's resources through the indexer, so a
            // missing BoolToReverseConverter throws KeyNotFoundException while the page is being
            // built.
            content.SetBinding(IsVisibleProperty, new Binding("IsDataLoading", converter: (IValueConverter)Application.Current.Resources["BoolToReverseConverter"]));
            // A zero-spacing StackLayout lays out only its visible children, so the hidden member
            // of the pair takes up no room.
            return new StackLayout { Spacing = 0, Children = { placeholder, content } };
        }

        /// <summary>
        /// The current site; the picker lists the user's sites under a row to join another one.
        /// </summary>
        private View CreateSiteHeader()
        {
            // Stored in the field so OpenSitePicker can reach the picker later. DisplayBindingPath
            // is given SiteItem.DisplayName through nameof, so renaming that property updates the
            // path at compile time. The header template adds the join-site row from
            // CreateJoinSiteTemplate.
            picker_siteChange = new BorderlessPicker
            {
                Padding = new Thickness(20, 15),
                DialogTitle = AppResources.ChangeProperty,
                DisplayBindingPath = nameof(SiteItem.DisplayName),
                HeaderTemplate = CreateJoinSiteTemplate(),
                HorizontalOptions = LayoutOptions.Start
            };
            // These four bindings tie the picker to the view model: whether the arrow shows, the
            // list of sites, the command run on a selection and the selected site itself.
            picker_siteChange.SetBinding(BorderlessPicker.HasArrowProperty, "HasMultipleSite");
            picker_siteChange.SetBinding(BorderlessPicker.ItemsSourceProperty, "Sites");
            picker_siteChange.SetBinding(BorderlessPicker.SelectCommandProperty, "SiteChangeCommand");
            picker_siteChange.SetBinding(BorderlessPicker.SelectedItemProperty, "SelectedSite");
            // The grid only supplies the primary-colour band behind the picker. The colour comes
            // from the application's resources, so the cast throws if the entry is missing or is
            // not a Color.
            return new Grid { BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"], Children = { picker_siteChange } };
        }

        /// <summary>
        /// The site's menu, one row per entry; a row opens the page of its entry.
        /// </summary>
        private View CreateMenuView()
        {
            // The padding of 20 on each side matches the horizontal inset that the other sections
            // use.
            var menu = new StackLayout { Padding = new Thickness(20, 0), Spacing = 0 };
            // The factory runs once for each menu entry, so every row gets its own label and its
            // own gesture recognizer. Inside the template the BindingContext is that row's
            // MenuItemDto, which is why the label binds directly to Name.
            BindableLayout.SetItemTemplate(menu, new DataTemplate(() =>
            {
                var name = new Label16 { Margin = new Thickness(0, 12), VerticalOptions = LayoutOptions.Center };
                name.SetBinding(Label.TextProperty, nameof(MenuItemDto.Name));

                var tapGesture = new TapGestureRecognizer();
                // MenuCommand lives on the page's BindingContext, not on the menu item, so the
                // binding takes the page as its source and walks BindingContext.MenuCommand. A
                // plain MenuCommand path would be resolved against the item instead.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.MenuCommand", source: this));
                // Binding to "." passes the whole row item as the command parameter, so the
                // command receives the tapped MenuItemDto.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var row = new StackLayout { Children = { name } };
                row.GestureRecognizers.Add(tapGesture);
                return row;
            }));
            // MenuItems supplies the rows. A null or empty source leaves the menu with no rows.
            menu.SetBinding(BindableLayout.ItemsSourceProperty, "MenuItems");
            return menu;
        }

        /// <summary>
        /// Builds the skeleton for the balance card: two short grey bars stacked on the left and a
        /// wider pill on the right. Both sit in one Grid cell and are pushed to opposite sides by
        /// their horizontal options.
        /// </summary>
        private View CreateBalanceLoadingView()
        {
            return new Grid
            {
                Margin = new Thickness(20),
                AutomationId = "DashboardPage_BalanceLoading_Layout",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        Spacing = 10,
                        VerticalOptions = LayoutOptions.Center,
                        Children =
                        {
                            new BoxView
                            {
                                // Each corner radius is half the shape's height, 4 for the 8-high
                                // bars and 12 for the 24-high pill, so the ends come out fully
                                // rounded. CornerRadiusTypeConverter parses a single number into
                                // the same radius on all four corners.
                                BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                                CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("4"),
                                HeightRequest = 8,
                                WidthRequest = 68
                            },
                            new BoxView
                            {
                                BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                                CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("4"),
                                HeightRequest = 8,
                                WidthRequest = 99
                            }
                        }
                    },
                    new BoxView {
                        BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                        CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("12"),
                        HeightRequest = 24,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = 110
                    }
                }
            };
        }

        /// <summary>
        /// Looks only at the application's resources; the page's own Resources are not searched. A
        /// missing key throws KeyNotFoundException, and a value of another type throws
        /// InvalidCastException.
        /// </summary>
        private static T GetResource<T>(string key) => (T)Application.Current.Resources[key];

        /// <summary>
        /// Three layers share the card's single Grid cell and are drawn in the order they are
        /// added: the no-balance row, the balance details, then the hidden-balance cover. The first
        /// two bind DashboardDetail.HasBalance, one of them through the reversing converter. The
        /// cover has its own flag, IsBalanceHidden, and because it is added last it sits on top of
        /// whichever layer is showing.
        /// </summary>
        private View CreateBalanceCardView()
        {
            var balanceCard = new Grid { Margin = new Thickness(15) };

            var noBalanceLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            // Takes HasBalance through BoolToReverseConverter, the opposite pairing to
            // balanceLayout below. A tap anywhere on the row runs SecondTabCommand.
            noBalanceLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardDetail.HasBalance", converter: GetResource<IValueConverter>("BoolToReverseConverter")));
            var noBalanceTap = new TapGestureRecognizer();
            noBalanceTap.SetBinding(TapGestureRecognizer.CommandProperty, "SecondTabCommand");
            noBalanceLayout.GestureRecognizers.Add(noBalanceTap);
            noBalanceLayout.Children.Add(new SvgView
            {
                Margin = new Thickness(20, 0, 0, 0),
                AutomationId = "DashboardPage_BalanceNotFound_Icon",
                FitType = FitType.CustomSize,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Image = "Confetti2.svg",
                IsDefaultColor = true,
                SvgHeight = 46,
                SvgWidth = 62,
                VerticalOptions = LayoutOptions.Center
            });
            noBalanceLayout.Children.Add(new Label16Bold
            {
                AutomationId = "DashboardPage_BalanceNotFoundDescription_Label",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = AppResources.NoDebt,
                VerticalOptions = LayoutOptions.Center
            });
            noBalanceLayout.Children.Add(new SvgView
            {
                Margin = new Thickness(0, 0, 10, 0),
                AutomationId = "DashboardPage_BalanceNotFound_Icon",
                FitType = FitType.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Image = "ArrowRightForm.svg",
                IsDefaultColor = true,
                SvgHeight = 20,
                SvgWidth = 20,
                VerticalOptions = LayoutOptions.Center
            });
            balanceCard.Children.Add(noBalanceLayout);

            // The details layer binds HasBalance directly. It stacks the title and amount row, the
            // banner text, and the banner with its buttons, in that order.
            var balanceLayout = new StackLayout();
            balanceLayout.SetBinding(VisualElement.IsVisibleProperty, "DashboardDetail.HasBalance");

            // The Auto first column fits the title exactly, and the Star second column takes the
            // rest of the width, where the amount is right-aligned.
            var balanceHeader = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            // The title is built from two spans: the localized text followed by a colon.
            balanceHeader.Children.Add(new Label14Bold
            {
                AutomationId = "DashboardPage_BalanceTitle_Label",
                HorizontalOptions = LayoutOptions.Start,
                Text = AppResources.Debts,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        new Span { Text = AppResources.Debts },
                        new Span { Text = ":" }
                    }
                }
            });

            // One converter serves both halves of the amount; the MoneyFormatType parameter
            // chooses which part it returns.
            var moneyConverter = GetResource<IValueConverter>("MoneyConverter");
            var balanceLabel = new Label18Bold
            {
                AutomationId = "DashboardPage_Balance_Label",
                FontSize = 20,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            // Placing the amount in the Star column lets it align to the end of the row.
            Grid.SetColumn(balanceLabel, 1);
            var integerPartSpan = new Span();
            // Both halves bind the same DashboardDetail.Balance and differ only in their converter
            // parameter.
            integerPartSpan.SetBinding(Span.TextProperty, new Binding("DashboardDetail.Balance", converter: moneyConverter, converterParameter: MoneyFormatType.IntegerPart));
            var fractionalPartSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 13 };
            fractionalPartSpan.SetBinding(Span.TextProperty, new Binding("DashboardDetail.Balance", converter: moneyConverter, converterParameter: MoneyFormatType.FractionalPart));
            var currencySpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 13 };
            currencySpan.SetBinding(Span.TextProperty, "DashboardDetail.Currency");
            // The amount is assembled from spans: integer part, a literal comma, the fractional
            // part in a smaller bold font, a space, then the currency. For example, if the
            // converter yields 125 and 50, the label reads "125,50 " followed by
            // DashboardDetail.Currency. The comma is fixed text and does not come from the
            // culture.
            balanceLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    integerPartSpan,
                    new Span { Text = "," },
                    fractionalPartSpan,
                    new Span { Text = " " },
                    currencySpan
                }
            };
            balanceHeader.Children.Add(balanceLabel);
            balanceLayout.Children.Add(balanceHeader);

            var bannerDescription = new HtmlLabel
            {
                Margin = new Thickness(0, 16, 0, 0),
                FontSize = 12
            };
            bannerDescription.SetBinding(Label.TextProperty, "BalanceBannerDescription");
            balanceLayout.Children.Add(bannerDescription);

            var bannerGrid = new Grid();
            // The banner icon, the stored-card buttons and the wallet button share one Grid cell.
            // The icon's margins of -16 on the left and bottom let it extend 16 units past the
            // layout on those two sides.
            var bannerIcon = new SvgView
            {
                Margin = new Thickness(-16, 16, 0, -16),
                FitType = FitType.Horizontal,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                IsDefaultColor = true,
                SvgHeight = 150,
                SvgWidth = 150,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            // The image source is bound, so the view model chooses which picture the banner shows.
            bannerIcon.SetBinding(SvgView.ImageProperty, "BalanceBannerIconSource");
            bannerGrid.Children.Add(bannerIcon);

            var storedCardButtons = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = 10,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            // Visible only when DashboardDetail.UserHasStoredCard is true. walletPayButton takes
            // the same flag through the reversing converter, so one flag decides between this Pay
            // and Instruction pair and the single wallet Pay button.
            storedCardButtons.SetBinding(VisualElement.IsVisibleProperty, "DashboardDetail.UserHasStoredCard");

            var payButton = new Button
            {
                Padding = new Thickness(20, 0),
                BackgroundColor = Color.White,
                BorderColor = GetResource<Color>("VelledorBlueColor"),
                BorderWidth = 1,
                CornerRadius = 20,
                HeightRequest = 40,
                Text = AppResources.Pay,
                TextColor = GetResource<Color>("PrimaryColor")
            };
            // Both pay buttons bind PaymentCommand, so payment is offered whichever of the two
            // button sets is showing.
            payButton.SetBinding(Button.CommandProperty, "PaymentCommand");
            storedCardButtons.Children.Add(payButton);

            var instructionButton = new Button
            {
                Padding = new Thickness(20, 0),
                BackgroundColor = GetResource<Color>("PrimaryColor"),
                BorderColor = GetResource<Color>("VelledorBlueColor"),
                BorderWidth = 1,
                CornerRadius = 20,
                HeightRequest = 40,
                Text = AppResources.Instruction,
                TextColor = Color.White
            };
            Grid.SetColumn(instructionButton, 1);
            // Placed in the second Auto column, 10 units from the Pay button. It is the only
            // control in this card that runs CreditCardsCommand.
            instructionButton.SetBinding(Button.CommandProperty, "CreditCardsCommand");
            storedCardButtons.Children.Add(instructionButton);
            bannerGrid.Children.Add(storedCardButtons);

            var walletPayButton = new IconableButton
            {
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.End,
                IconSource = "Wallet2.svg",
                Text = AppResources.Pay,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            // Same PaymentCommand as payButton, shown through the reversed UserHasStoredCard
            // binding on the next line.
            walletPayButton.SetBinding(IconableButton.CommandProperty, "PaymentCommand");
            walletPayButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardDetail.UserHasStoredCard", converter: GetResource<IValueConverter>("BoolToReverseConverter")));
            bannerGrid.Children.Add(walletPayButton);
            balanceLayout.Children.Add(bannerGrid);
            balanceCard.Children.Add(balanceLayout);

            // The cover fills the card inside a 10-unit margin with an opaque white background.
            // When IsBalanceHidden is true, it masks whichever balance layer lies beneath it.
            var hiddenBalanceGrid = new Grid
            {
                Margin = new Thickness(10),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // IsBalanceHidden is independent of HasBalance, so the cover can hide either the
            // no-balance row or the amount.
            hiddenBalanceGrid.SetBinding(VisualElement.IsVisibleProperty, "IsBalanceHidden");
            var hiddenBalanceTap = new TapGestureRecognizer();
            // Tapping the cover runs SecondTabCommand, the same command as the no-balance row,
            // instead of revealing the amount in place.
            hiddenBalanceTap.SetBinding(TapGestureRecognizer.CommandProperty, "SecondTabCommand");
            hiddenBalanceGrid.GestureRecognizers.Add(hiddenBalanceTap);

            var hiddenBalanceLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            hiddenBalanceLayout.Children.Add(new SvgView
            {
                FitType = FitType.Vertical,
                HorizontalOptions = LayoutOptions.Center,
                Image = "CollapseIcon.svg",
                ImageColor = GetResource<Color>("DarkGray"),
                SvgHeight = 17,
                SvgWidth = 22,
                VerticalOptions = LayoutOptions.Center
            });
            hiddenBalanceLayout.Children.Add(new Label14Bold
            {
                Text = AppResources.ClosedBalanceDisplay,
                TextColor = GetResource<Color>("DarkGray")
            });
            hiddenBalanceGrid.Children.Add(hiddenBalanceLayout);
            balanceCard.Children.Add(hiddenBalanceGrid);

            return balanceCard;
        }

        /// <summary>
        /// Number of grey cards in the board-strip skeleton. With 120-wide cards, a spacing of 10
        /// and a left padding of 20, four cards make a strip 20 + 4×120 + 3×10 = 530 units wide,
        /// which is why it sits in a horizontal scroll view.
        /// </summary>
        private const int PlaceholderCardCount = 4;

        /// <summary>
        /// Wraps CreatePlaceholderCardsView in a DataTemplate, so each CreateContent call builds a
        /// new strip instead of sharing one view, which can have only one parent.
        /// </summary>
        private DataTemplate CreatePlaceholderCardsTemplate()
        {
            return new DataTemplate(CreatePlaceholderCardsView);
        }

        /// <summary>
        /// Matches the real board strip from CreateBoardItemsView in height 75, spacing 10 and
        /// scroll settings, so the section keeps roughly its size when the placeholder gives way to
        /// the real items.
        /// </summary>
        private View CreatePlaceholderCardsView()
        {
            var scrollView = new CustomScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            // The same two CustomScrollView switches are turned off on each of the three
            // horizontal strips in this page.
            scrollView.SetValue(CustomScrollView.EnableBouncesProperty, false);
            scrollView.SetValue(CustomScrollView.EnableContentAdjustProperty, false);

            // HeightRequest 75 fixes the strip's height to that of one card.
            var cardsLayout = new StackLayout
            {
                Padding = new Thickness(20, 0, 0, 0),
                HeightRequest = 75,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };

            // Adds PlaceholderCardCount identical frames. GetPlaceholderColor repeats its resource
            // lookup for each card.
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

        /// <summary>
        /// Page resources are checked first, so a page-level LightGray overrides the application's.
        /// If neither has the key, the application indexer throws KeyNotFoundException.
        /// </summary>
        private Color GetPlaceholderColor()
        {
            if (Resources != null && Resources.TryGetValue("LightGray", out var value))
            {
                return (Color)value;
            }

            return (Color)Application.Current.Resources["LightGray"];
        }

        /// <summary>
        /// Two alternatives overlap in rootGrid: the scrolling board strip and an empty-state
        /// panel. Both bind IsBoardItemNotFoundVisible, the strip through BoolToReverseConverter.
        /// Resources come from FindResource, which throws on a missing key, so this must run after
        /// Init has registered BoardItemTemplateSelector.
        /// </summary>
        private View CreateBoardItemsView()
        {
            var rootGrid = new global::Xamarin.Forms.Grid();
            var scrollView = new global::Ixrolia.CustomControls.CustomScrollView();
            var boardItemsStackLayout = new global::Xamarin.Forms.StackLayout();
            var grid = new global::Xamarin.Forms.Grid();

            scrollView.SetValue(global::Ixrolia.CustomControls.CustomScrollView.EnableBouncesProperty, false);
            scrollView.SetValue(global::Ixrolia.CustomControls.CustomScrollView.EnableContentAdjustProperty, false);
            scrollView.SetValue(global::Xamarin.Forms.ScrollView.HorizontalScrollBarVisibilityProperty, global::Xamarin.Forms.ScrollBarVisibility.Never);
            // The strip takes the not-found flag reversed; the panel below takes it as it is.
            scrollView.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsBoardItemNotFoundVisible", converter: (global::Xamarin.Forms.IValueConverter)FindResource("BoolToReverseConverter")));
            scrollView.SetValue(global::Xamarin.Forms.ScrollView.OrientationProperty, global::Xamarin.Forms.ScrollOrientation.Horizontal);
            scrollView.SetValue(global::Xamarin.Forms.ScrollView.VerticalScrollBarVisibilityProperty, global::Xamarin.Forms.ScrollBarVisibility.Never);

            boardItemsStackLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(20, 0));
            // Items are built by the selector registered in Init rather than by one fixed
            // template, so each board item's view comes from whichever of the three card templates
            // the selector returns.
            boardItemsStackLayout.SetValue(global::Xamarin.Forms.BindableLayout.ItemTemplateSelectorProperty, FindResource("BoardItemTemplateSelector"));
            boardItemsStackLayout.SetBinding(global::Xamarin.Forms.BindableLayout.ItemsSourceProperty, new global::Xamarin.Forms.Binding("BoardItems"));
            // HeightRequest 75 fixes the strip's height whatever the card templates request.
            boardItemsStackLayout.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 75d);
            boardItemsStackLayout.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
            boardItemsStackLayout.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 10d);
            scrollView.Content = boardItemsStackLayout;
            rootGrid.Children.Add(scrollView);

            grid.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(20, 0));
            // The column string "*,92" gives a fixed 92-unit column for the 92-wide illustration
            // and leaves the rest to the text and button. The rows "Auto,*" size the message row
            // to its text and give the remaining height to the button row.
            grid.SetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty, new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,92"));
            grid.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            // Shown when IsBoardItemNotFoundVisible is true, the opposite binding to the strip
            // above.
            grid.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsBoardItemNotFoundVisible"));
            grid.SetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty, new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"));
            grid.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 15d);

            var label12 = new global::Ixrolia.CustomControls.Label12 {Margin=new global::Xamarin.Forms.Thickness(0, 10, 0, 0), HorizontalOptions=global::Xamarin.Forms.LayoutOptions.Start, HorizontalTextAlignment=global::Xamarin.Forms.TextAlignment.Start, LineBreakMode=global::Xamarin.Forms.LineBreakMode.WordWrap, Text=global::Ixrolia.Globalization.AppResources.AssistanceListingsSharesHere};
            grid.Children.Add(label12);

            var iconableButton = new global::Ixrolia.CustomControls.IconableButton();
            // Row 1 places the create button under the message in column 0.
            global::Xamarin.Forms.Grid.SetRow(iconableButton, 1);
            iconableButton.BorderColor = (global::Xamarin.Forms.Color)FindResource("SuccessColor");
            iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.BorderRadiusProperty, new global::Xamarin.Forms.Thickness(15.0));
            // This view is not inside a template, so SiteBoardOptionsCommand resolves directly on
            // the page's BindingContext and needs no explicit source.
            iconableButton.SetBinding(global::Ixrolia.CustomControls.IconableButton.CommandProperty, new global::Xamarin.Forms.Binding("SiteBoardOptionsCommand"));
            iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.FillColorProperty, global::Xamarin.Forms.Color.White);
            iconableButton.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 30d);
            iconableButton.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.IconSourceProperty, "Add.svg");
            iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.TextProperty, global::Ixrolia.Globalization.AppResources.Create);
            iconableButton.TextColor = (global::Xamarin.Forms.Color)FindResource("SuccessColor");
            grid.Children.Add(iconableButton);

            var svgView = new global::Ixrolia.CustomControls.SvgView();
            // The illustration spans both rows in the fixed column 1, beside the message and the
            // button.
            global::Xamarin.Forms.Grid.SetRowSpan(svgView, 2);
            global::Xamarin.Forms.Grid.SetColumn(svgView, 1);
            svgView.SetValue(global::Ixrolia.CustomControls.SvgView.FitTypeProperty, global::Ixrolia.CustomControls.FitType.CustomSize);
            svgView.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            svgView.SetValue(global::Ixrolia.CustomControls.SvgView.ImageProperty, "HelpNotFound.svg");
            svgView.SetValue(global::Ixrolia.CustomControls.SvgView.IsDefaultColorProperty, true);
            svgView.SetValue(global::Ixrolia.CustomControls.SvgView.SvgHeightProperty, 77);
            svgView.SetValue(global::Ixrolia.CustomControls.SvgView.SvgWidthProperty, 92);
            svgView.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            grid.Children.Add(svgView);

            rootGrid.Children.Add(grid);
            return rootGrid;
        }

        /// <summary>
        /// Unlike LookupResource, which returns null, this throws KeyNotFoundException naming the
        /// key when neither dictionary has it, so a missing resource fails while the section is
        /// being built.
        /// </summary>
        private object FindResource(string key)
        {
            // The page's own resources shadow the application's of the same name.
            if (Resources.TryGetValue(key, out var value))
                return value;
            // Application.Current is checked for null before its dictionary is searched.
            var application = global::Xamarin.Forms.Application.Current;
            if (application != null && application.Resources.TryGetValue(key, out var applicationValue))
                return applicationValue;
            throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
        }

        /// <summary>
        /// Builds three stacked parts: a row of three service tiles, a one-unit divider, and the
        /// horizontal campaign strip. The tiles and divider share the HasExternalService flag,
        /// while the campaign strip is shown whenever the section's content is.
        /// </summary>
        private View CreateServicesView()
        {
            StackLayout layout = new StackLayout();
            Grid grid1 = new Grid();
            grid1.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(20.0, 0.0, 20.0, 0.0));
            // Three Star columns share the width equally after padding and spacing. On a 360-wide
            // layout, each tile gets (360 − 2×20 − 2×18) / 3 ≈ 94.67 units, a little more than the
            // 90-unit icons.
            grid1.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star }
            });
            grid1.SetValue(Grid.ColumnSpacingProperty, 18.0);
            grid1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            // The whole tile row disappears when HasExternalService is false.
            grid1.SetBinding(VisualElement.IsVisibleProperty, new Binding()
            {
                Path = "HasExternalService"
            });
            grid1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);

            StackLayout
                stackLayout = new StackLayout();
            stackLayout.SetValue(Grid.ColumnProperty, 0);
            stackLayout.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            TapGestureRecognizer gestureRecognizer = new TapGestureRecognizer();
            // Each tile is a StackLayout of an icon and a caption with its own tap recognizer
            // bound to a distinct command on the page's BindingContext. A tap anywhere on the
            // tile, not only on the icon, runs the command.
            gestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding()
            {
                Path = "VelledorLifeCommand"
            });
            stackLayout.GestureRecognizers.Add(gestureRecognizer);
            CustomControls.SvgView svgView = new CustomControls.SvgView();
            svgView.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            svgView.SetValue(CustomControls.SvgView.ImageProperty, "VelledorLife.svg");
            svgView.SetValue(CustomControls.SvgView.IsDefaultColorProperty, true);
            svgView.SetValue(CustomControls.SvgView.SvgHeightProperty, 90);
            svgView.SetValue(CustomControls.SvgView.SvgWidthProperty, 90);
            stackLayout.Children.Add(svgView);
            CustomControls.Label12
                label12 = new CustomControls.Label12();
            label12.SetValue(View.MarginProperty, new Thickness(0.0, 8.0, 0.0, 0.0));
            label12.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            label12.SetValue(Label.TextProperty, "Velledor Life");
            label12.SetValue(Label.TextColorProperty, Color.Black);
            // The font family is set as a dynamic resource, so the caption follows later changes
            // to RegularFont. A missing key leaves the default font rather than throwing.
            label12.SetDynamicResource(Label.FontFamilyProperty, "RegularFont");
            stackLayout.Children.Add(label12);
            grid1.Children.Add(stackLayout);

            StackLayout stackLayout1 = new StackLayout();
            stackLayout1.SetValue(Grid.ColumnProperty, 1);
            stackLayout1.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            TapGestureRecognizer gestureRecognizer2 = new TapGestureRecognizer();
            // The second tile runs ExternalServiceCommand; the third, further down, runs
            // SpecialOffersCommand.
            gestureRecognizer2.SetBinding(TapGestureRecognizer.CommandProperty, new Binding()
            {
                Path = "ExternalServiceCommand"
            });
            stackLayout1.GestureRecognizers.Add(gestureRecognizer2);
            CustomControls.SvgView svgView1 = new CustomControls.SvgView();
            svgView1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            svgView1.SetValue(CustomControls.SvgView.ImageProperty, "InsuranceIcon.svg");
            svgView1.SetValue(CustomControls.SvgView.IsDefaultColorProperty, true);
            svgView1.SetValue(CustomControls.SvgView.SvgHeightProperty, 90);
            svgView1.SetValue(CustomControls.SvgView.SvgWidthProperty, 90);
            stackLayout1.Children.Add(svgView1);
            CustomControls.Label12  label12_1 = new CustomControls.Label12();
            label12_1.SetValue(View.MarginProperty, new Thickness(0.0, 8.0, 0.0, 0.0));
            label12_1.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            label12_1.SetValue(Label.TextProperty, "Sigortayeri");
            label12_1.SetValue(Label.TextColorProperty, Color.Black);
            label12_1.SetDynamicResource(Label.FontFamilyProperty, "RegularFont");
            stackLayout1.Children.Add(label12_1);
            grid1.Children.Add(stackLayout1);

            StackLayout stackLayout2 = new StackLayout();
            stackLayout2.SetValue(Grid.ColumnProperty, 2);
            stackLayout2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            TapGestureRecognizer gestureRecognizer3 = new TapGestureRecognizer();
            gestureRecognizer3.SetBinding(TapGestureRecognizer.CommandProperty, new Binding()
            {
                Path = "SpecialOffersCommand"
            });
            stackLayout2.GestureRecognizers.Add(gestureRecognizer3);
            CustomControls.SvgView svgView2 = new CustomControls.SvgView();
            svgView2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            svgView2.SetValue(CustomControls.SvgView.ImageProperty, "AllIcon.svg");
            svgView2.SetValue(CustomControls.SvgView.IsDefaultColorProperty, true);
            svgView2.SetValue(CustomControls.SvgView.SvgHeightProperty, 90);
            svgView2.SetValue(CustomControls.SvgView.SvgWidthProperty, 90);
            stackLayout2.Children.Add(svgView2);
            CustomControls.Label12 label12_2 = new CustomControls.Label12();
            label12_2.SetValue(View.MarginProperty, new Thickness(0.0, 8.0, 0.0, 0.0));
            label12_2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
            label12_2.SetValue(Label.TextProperty, "Tümü");
            label12_2.SetValue(Label.TextColorProperty, Color.Black);
            label12_2.SetDynamicResource(Label.FontFamilyProperty, "RegularFont");
            stackLayout2.Children.Add(label12_2);
            grid1.Children.Add(stackLayout2);
            layout.Children.Add(grid1);

            BoxView boxView = new BoxView();
            boxView.SetValue(View.MarginProperty, new Thickness(20.0, 16.0));
            // Uses a fixed opaque colour instead of a resource lookup, so this divider does not
            // follow the SeparatorColor resource that the feed rows use.
            boxView.SetValue(VisualElement.BackgroundColorProperty, new Color(0.8980392217636108, 0.8980392217636108, 0.8980392217636108, 1.0));
            boxView.SetValue(VisualElement.HeightRequestProperty, 1.0);
            // Bound to the same HasExternalService flag as the tiles, so the divider appears and
            // disappears with them.
            boxView.SetBinding(VisualElement.IsVisibleProperty, new Binding()
            {
                Path = "HasExternalService"
            });
            layout.Children.Add(boxView);

            // The campaign strip has no visibility binding of its own and is shown whenever the
            // section's content is.
            CustomControls.CustomScrollView customScrollView = new CustomControls.CustomScrollView();
            customScrollView.SetValue(Element.AutomationIdProperty, "DashboardPage_Campaigns_ScrollView");
            customScrollView.SetValue(CustomControls.CustomScrollView.EnableBouncesProperty, false);
            customScrollView.SetValue(CustomControls.CustomScrollView.EnableContentAdjustProperty, false);
            customScrollView.SetValue(ScrollView.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Never);
            customScrollView.SetValue(ScrollView.OrientationProperty, ScrollOrientation.Horizontal);
            customScrollView.SetValue(ScrollView.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Never);
            StackLayout
                stackLayout3 = new StackLayout();
            stackLayout3.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(20.0, 0.0));
            stackLayout3.SetValue(Element.AutomationIdProperty, "DashboardPage_Campaigns_Layout");
            // The campaign item template is a dynamic resource, looked up by key through the
            // element tree and then the application. Replacing CampaignItemTemplate later updates
            // the strip, unlike the board and feed templates, which are read once when their
            // sections are built.
            stackLayout3.SetDynamicResource(BindableLayout.ItemTemplateProperty, "CampaignItemTemplate");
            stackLayout3.SetBinding(BindableLayout.ItemsSourceProperty, new Binding()
            {
                Path = "Campaigns"
            });
            // HeightRequest 225 fixes the strip's height for every campaign item; the items lie
            // side by side, 10 apart.
            stackLayout3.SetValue(VisualElement.HeightRequestProperty, 225.0);
            stackLayout3.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            stackLayout3.SetValue(StackLayout.SpacingProperty, 10.0);
            customScrollView.Content = stackLayout3;
            layout.Children.Add(customScrollView);
            return layout;
        }

        /// <summary>
        /// Six skeleton items alternate the two loading images: odd-numbered items use the first
        /// image and even-numbered ones the second. They stand 10 apart inside a padding of 20.
        /// </summary>
        private View CreateFeedLoadingView()
        {
            View view = new StackLayout
            {
                Padding = 20,
                Spacing = 10,
                Children =
                {
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item1",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading1.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item2",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading2.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item3",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading1.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item4",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading2.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item5",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading1.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,

                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item6",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading2.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                }
            };
            return view;

        }

        /// <summary>
        /// The feed list and an empty-state panel overlap in one Grid, toggled by
        /// IsFeedNotFoundVisible and its reverse. Property paths use nameof on
        /// DashboardPageViewModel, so renaming one of those properties also updates the path here
        /// at compile time.
        /// </summary>
        private View CreateNewsFeedView()
        {
            var root = new Grid();

            var feedLayout = new StackLayout
            {
                AutomationId = "DashboardPage_NewsFeed_Layout",
                Orientation = StackOrientation.Vertical,
                Spacing = 0d
            };
            // The item template is the one Init registered. LookupResource yields null for a
            // missing key, which leaves the layout with no item template instead of throwing.
            feedLayout.SetValue(BindableLayout.ItemTemplateProperty, LookupResource("FeedItemTemplate"));
            // Feeds supplies the rows; a null or empty source gives no rows.
            feedLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(DashboardPageViewModel.Feeds));
            // The `as` cast gives null when the resource is missing or is not a converter, and in
            // that case the binding is created without one.
            feedLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding(nameof(DashboardPageViewModel.IsFeedNotFoundVisible),
                    converter: LookupResource("BoolToReverseConverter") as IValueConverter));
            root.Children.Add(feedLayout);

            // The icon sits in the Auto row 0 and the message in the Star row 1 below it. The grid
            // is aligned to the top of the section.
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
            // Shown when IsFeedNotFoundVisible is true, the reverse of the list above.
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
            // Row 1 puts the message under the 250×250 illustration.
            Grid.SetRow(notFoundDescription, 1);
            notFoundLayout.Children.Add(notFoundDescription);

            root.Children.Add(notFoundLayout);
            return root;
        }

        /// <summary>
        /// Searches the page's resources, then the application's, then returns null. Unlike
        /// FindResource and GetResource, a missing key never throws here, and Application.Current
        /// being null is also handled, so callers must cope with a null result.
        /// </summary>
        private object LookupResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Each feed row is a 4×4 grid whose four 20-unit rows add up to the 80-unit HeightRequest.
        /// Row 0 stays empty as top spacing, rows 1 and 2 carry the content, and row 3 holds only
        /// the separator. The first column of 70 fits the icon's 20 left margin, 40 width and 10
        /// right margin, and the last column of 45 fits the arrow's 20 + 10 + 15.
        /// </summary>
        private DataTemplate CreateFeedItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new Grid
                {
                    AutomationId = "DashboardPage_FeedItem_Layout",
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(70) },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = new GridLength(45) }
                    },
                    ColumnSpacing = 0d,
                    HeightRequest = 80d,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(20) },
                        new RowDefinition { Height = new GridLength(20) },
                        new RowDefinition { Height = new GridLength(20) },
                        new RowDefinition { Height = new GridLength(20) }
                    },
                    RowSpacing = 0d
                };

                var tapGesture = new TapGestureRecognizer();
                // The command is taken from the BindingContext of the element named
                // DashboardPageRoot, found with FindByName each time the template builds a row.
                // The row's own BindingContext is the feed item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.FeedDetailCommand", source: FindByName("DashboardPageRoot")));
                // Passes the feed item itself as the command parameter, so FeedDetailCommand knows
                // which row was tapped.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                layout.GestureRecognizers.Add(tapGesture);

                // The icon spans rows 1 and 2 in column 0, so it is centred against both text
                // lines; its image name comes from the item's IconName.
                var iconView = new SvgView
                {
                    Margin = new Thickness(20, 0, 10, 0),
                    AutomationId = "DashboardPage_FeedItem_Icon"
                };
                Grid.SetRow(iconView, 1);
                Grid.SetRowSpan(iconView, 2);
                iconView.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                iconView.SetBinding(SvgView.ImageProperty, "IconName");
                iconView.SetValue(SvgView.IsDefaultColorProperty, true);
                iconView.SetValue(SvgView.SvgHeightProperty, 40);
                iconView.SetValue(SvgView.SvgWidthProperty, 40);
                layout.Children.Add(iconView);

                var subjectLabel = new Label14Bold
                {
                    AutomationId = "DashboardPage_FeedItemSubject_Label",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(subjectLabel, 1);
                Grid.SetColumn(subjectLabel, 1);
                subjectLabel.SetBinding(Label.TextProperty, "Subject");
                layout.Children.Add(subjectLabel);

                // The tag sits in the Auto column 2, so its width shrinks the subject's Star
                // column. There, long subjects are cut to one line with a trailing ellipsis.
                var typeTag = new TagLabel
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    AutomationId = "DashboardPage_FeedItemBoardText_TagLabel",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(typeTag, 1);
                Grid.SetColumn(typeTag, 2);
                typeTag.SetBinding(TagLabel.FillColorProperty, "BoardColor");
                typeTag.SetBinding(TagLabel.TextProperty, "TypeName");
                layout.Children.Add(typeTag);

                var contentLabel = new Label14
                {
                    AutomationId = "DashboardPage_FeedItemContent_Label",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetRow(contentLabel, 2);
                Grid.SetColumn(contentLabel, 1);
                // The content spans columns 1 and 2 and uses the tag column's width as well, since
                // row 2 has no tag.
                Grid.SetColumnSpan(contentLabel, 2);
                contentLabel.SetBinding(Label.TextProperty, "Content");
                layout.Children.Add(contentLabel);

                // The arrow spans rows 1 and 2 in the fixed last column, vertically centred like
                // the icon.
                var arrowView = new SvgView
                {
                    Margin = new Thickness(20, 0, 15, 0),
                    AutomationId = "DashboardPage_FeedItemArrow_Icon",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(arrowView, 1);
                Grid.SetRowSpan(arrowView, 2);
                Grid.SetColumn(arrowView, 3);
                arrowView.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                arrowView.SetValue(SvgView.ImageProperty, "ArrowRight.svg");
                arrowView.SetValue(SvgView.IsDefaultColorProperty, true);
                arrowView.SetValue(SvgView.SvgHeightProperty, 10);
                arrowView.SetValue(SvgView.SvgWidthProperty, 10);
                layout.Children.Add(arrowView);

                // The separator spans all four columns in row 3 and is aligned to the bottom, so
                // it runs the full width of each row.
                var separator = new BoxView
                {
                    AutomationId = "DashboardPage_FeedItem_Seperator",
                    HeightRequest = 1d,
                    VerticalOptions = LayoutOptions.End,
                    Color = GetSeparatorColor()
                };
                Grid.SetRow(separator, 3);
                Grid.SetColumnSpan(separator, 4);
                layout.Children.Add(separator);

                return layout;
            });
        }

        /// <summary>
        /// Same page-then-application order as GetPlaceholderColor; the application indexer throws
        /// if SeparatorColor is in neither dictionary.
        /// </summary>
        private Color GetSeparatorColor()
        {
            if (Resources != null && Resources.TryGetValue("SeparatorColor", out var value))
                return (Color)value;
            return (Color)Application.Current.Resources["SeparatorColor"];
        }

        /// <summary>
        /// Builds the board card for help items: a 120×75 frame whose title has a 10-unit margin
        /// all round, 10 + 100 + 10 = 120. Another 10 of right padding keeps the text clear of the
        /// small icon that the enclosing grid draws over the top-right corner.
        /// </summary>
        private DataTemplate CreateHelpItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // Up to three lines, truncated at the end with an ellipsis.
                var titleLabel = new Label12
                {
                    Margin = new Thickness(10),
                    Padding = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    LineHeight = 1.1,
                    MaxLines = 3,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 100
                };
                titleLabel.SetBinding(Label.TextProperty, nameof(SiteBoardDto.Title));

                // The page's value wins; otherwise the application indexer is used, which throws
                // KeyNotFoundException if HelpBorderColor exists in neither dictionary. The lookup
                // runs for every card created, not once per template.
                object borderColor;
                if (!Resources.TryGetValue("HelpBorderColor", out borderColor))
                    borderColor = Application.Current.Resources["HelpBorderColor"];

                var frame = new Frame
                {
                    Margin = new Thickness(3),
                    Padding = new Thickness(0),
                    BorderColor = (Color)borderColor,
                    CornerRadius = 3,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120,
                    Content = titleLabel
                };

                var tapGesture = new TapGestureRecognizer();
                // The source is the page, whose BindingContext holds SiteBoardDetailCommand, and
                // the board item itself is passed as the parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SiteBoardDetailCommand", source: this));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tapGesture);

                var helpIcon = new SvgView();
                helpIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                helpIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
                helpIcon.SetValue(SvgView.ImageProperty, "HelpIcon.svg");
                helpIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                helpIcon.SetValue(SvgView.SvgHeightProperty, 20);
                helpIcon.SetValue(SvgView.SvgWidthProperty, 20);
                helpIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);

                // The frame is added first and the icon second, so the icon is drawn on top of the
                // frame in the shared cell.
                var grid = new Grid();
                grid.Children.Add(frame);
                grid.Children.Add(helpIcon);
                return grid;
            });
        }

        /// <summary>
        /// Same card layout as the help template, with a different corner icon. The border lookup
        /// differs: a missing AdBorderColor leaves the frame's default border colour instead of
        /// throwing.
        /// </summary>
        private DataTemplate CreateAdItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                var frame = new Frame
                {
                    Margin = new Thickness(3),
                    Padding = new Thickness(0),
                    CornerRadius = 3f,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120
                };

                object borderColor;
                // The `||` stops at the first dictionary that has the key, so a page value shadows
                // the application's, and Application.Current is checked for null before it is
                // used.
                if ((Resources != null && Resources.TryGetValue("AdBorderColor", out borderColor))
                    || (Application.Current != null && Application.Current.Resources.TryGetValue("AdBorderColor", out borderColor)))
                {
                    frame.BorderColor = (Color)borderColor;
                }

                // Same command and item parameter as the help card.
                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SiteBoardDetailCommand", source: this));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tapGesture);

                var titleLabel = new Label12
                {
                    Margin = new Thickness(10),
                    Padding = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    LineHeight = 1.1,
                    MaxLines = 3,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 100
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));

                frame.Content = titleLabel;
                grid.Children.Add(frame);

                // Added after the frame, so the icon is drawn over its top-right corner.
                var adIcon = new SvgView
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                adIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                adIcon.SetValue(SvgView.ImageProperty, "AdIcon.svg");
                adIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                adIcon.SetValue(SvgView.SvgHeightProperty, 20);
                adIcon.SetValue(SvgView.SvgWidthProperty, 20);
                grid.Children.Add(adIcon);

                return grid;
            });
        }

        /// <summary>
        /// Builds the ride-sharing card: the same frame size as the other board cards, but with
        /// SuccessColor as its border and room for five title lines instead of three.
        /// </summary>
        private DataTemplate CreateRideSharingItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                // Same page-then-application fallback as the help card; a SuccessColor missing
                // from both throws when a card is created.
                object borderColor;
                if (!Resources.TryGetValue("SuccessColor", out borderColor))
                    borderColor = Application.Current.Resources["SuccessColor"];

                var frame = new Frame
                {
                    Margin = new Thickness(3),
                    Padding = new Thickness(0),
                    BorderColor = (Color)borderColor,
                    CornerRadius = 3f,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120
                };

                var tap = new TapGestureRecognizer();
                // Unlike the help and ad cards, which bind through the page itself, this command's
                // source is the DashboardPageRoot element, and the command is read from its
                // BindingContext.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SiteBoardDetailCommand", source: DashboardPageRoot));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tap);

                // MaxLines 5 allows longer titles than the three lines of the other cards within
                // the same 75-unit frame height.
                var title = new Label12
                {
                    Margin = new Thickness(10),
                    Padding = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    LineHeight = 1.1,
                    MaxLines = 5,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 100
                };
                title.SetBinding(Label.TextProperty, nameof(SiteBoardDto.Title));

                frame.Content = title;
                grid.Children.Add(frame);

                // Added last, so the icon is drawn over the frame's top-right corner.
                var icon = new SvgView();
                icon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                icon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
                icon.SetValue(SvgView.ImageProperty, "RideSharingIcon.svg");
                icon.SetValue(SvgView.IsDefaultColorProperty, true);
                icon.SetValue(SvgView.SvgHeightProperty, 20);
                icon.SetValue(SvgView.SvgWidthProperty, 20);
                icon.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);
                grid.Children.Add(icon);

                return grid;
            });
        }

        /// <summary>
        /// Builds the header row shown above the site list in the picker: the ChangeProperty title
        /// on the left and a join-site action in SuccessColor on the right.
        /// </summary>
        private DataTemplate CreateJoinSiteTemplate()
        {
            return new DataTemplate(() =>
            {
                var joinSiteTap = new TapGestureRecognizer();
                // The whole row is tappable and runs JoinSiteCommand from the page's
                // BindingContext with no parameter. Naming the page as the source keeps the
                // binding independent of the header's own BindingContext.
                joinSiteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinSiteCommand", source: this));

                var container = new StackLayout
                {
                    Margin = new Thickness(20),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                container.GestureRecognizers.Add(joinSiteTap);

                container.Children.Add(new Label16Bold
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Text = AppResources.ChangeProperty,
                    VerticalOptions = LayoutOptions.Center
                });

                // EndAndExpand pushes the plus icon and its label to the right end of the row,
                // opposite the title.
                var joinSiteLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    VerticalOptions = LayoutOptions.Center
                };

                // Read from the application only, unlike the board card templates, so a page-level
                // SuccessColor does not apply here, and a missing one throws when the header is
                // created.
                var successColor = (Color)Xamarin.Forms.Application.Current.Resources["SuccessColor"];

                var plusIcon = new SvgView();
                plusIcon.SetValue(SvgView.ImageProperty, "PlusIcon.svg");
                plusIcon.ImageColor = successColor;
                plusIcon.SetValue(SvgView.SvgHeightProperty, 16);
                plusIcon.SetValue(SvgView.SvgWidthProperty, 16);
                plusIcon.VerticalOptions = LayoutOptions.Center;
                joinSiteLayout.Children.Add(plusIcon);

                // Label and plus icon share the same colour, so the two read as one action.
                joinSiteLayout.Children.Add(new Label14
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Text = AppResources.JoinNewSite,
                    TextColor = successColor,
                    VerticalOptions = LayoutOptions.Center
                });

                container.Children.Add(joinSiteLayout);
                return container;
            });
        }
    }
}
