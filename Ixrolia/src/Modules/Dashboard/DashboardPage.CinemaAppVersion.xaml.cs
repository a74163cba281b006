/*
 * Builds the Dashboard tab page of the bottom navigation bar and, in code rather than XAML, the
 * view tree of its balance card. The constructor fills the two logo labels, and the tab bar reads
 * the page's icons and title from one static model shared by every instance. Appearing and
 * disappearing are forwarded as navigated-to and navigated-from events, but only when the
 * BindingContext is a Ticket page view model. The nested loader returns a grid whose bindings
 * resolve against whatever BindingContext that grid later receives, showing a no-balance row, a
 * balance panel or a hidden-balance cover.
 */
using System;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Helpers;
using Ixrolia.Interfaces;
using Ixrolia.Modules.BottomNavigationBar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : Core.View.BaseViewPage, ITabbedPageContent
    {
        /// <summary>
        /// Static, so every DashboardPage returns this same instance. Title is read from
        /// AppResources.Balance once, when the class is first used, and keeps that text afterwards.
        /// </summary>
        private static readonly NavigationItemModel _navigationItemModel = new NavigationItemModel()
        {
            AutomationId = "Dashboard_Tab_Icon",
            IconActive = "DashboardActive.svg",
            IconDeactive = "DashboardDeactive.svg",
            Title = AppResources.Balance
        };

        public DashboardPage() : base()
        {
            // Must run before the label lines below, because defaultLogoLabel and
            // wildcardLogoLabel are only assigned by the generated InitializeComponent.
            InitializeComponent();
            // IXROLIA_WILDCARD is read once at construction. The wildcard logo is shown only when the
            // variable holds non-whitespace text. Otherwise its label still gets the text "." but
            // stays hidden.
            var wildcard = System.Environment.GetEnvironmentVariable("IXROLIA_WILDCARD");
            // The default logo always shows Platform.DefaultLogoText followed by a period,
            // whatever the variable holds.
            defaultLogoLabel.Text = $"{Platform.DefaultLogoText}.";
            wildcardLogoLabel.Text = $"{wildcard}.";
            wildcardLogoLabel.SetVisibility(!string.IsNullOrWhiteSpace(wildcard));
        }

        /// <summary>
        /// Hands out the shared static model rather than a copy, so a change made by a caller is
        /// seen by all dashboard pages.
        /// </summary>
        public NavigationItemModel GetNavigationItemModel() => _navigationItemModel;

        protected override void BaseOnAppearing()
        {
            // A null BindingContext, or one of any other type, fails the pattern and the page
            // raises nothing. This pairs with the navigated-from call in BaseOnDisappearing.
            if (BindingContext is IBaseViewPageViewModel<Cinema.Models.Ticket> baseVM) baseVM.InvokeOnNavigatedToEvent(EventArgs.Empty);
        }

        protected override void BaseOnDisappearing()
        {
            // Same type check as BaseOnAppearing, so the view model gets a from-event only in the
            // cases where it got a to-event.
            if (BindingContext is IBaseViewPageViewModel<Cinema.Models.Ticket> baseVM) baseVM.InvokeOnNavigatedFromEvent(EventArgs.Empty);
        }

        /// <summary>
        /// Builds one balance card per call. Nothing in the tree is shared between calls except
        /// values taken from the application resources.
        /// </summary>
        private sealed class BalanceCardTemplateLoader
        {
            /// <summary>
            /// Looks the key up in Application.Current.Resources on every call and casts the
            /// result. For Color the cast unboxes, so an entry stored as another type throws
            /// InvalidCastException.
            /// </summary>
            private static T GetResource<T>(string key) => (T)Application.Current.Resources[key];

            /// <summary>
            /// Returns the root grid typed as object, a signature that matches the
            /// Func&lt;object&gt; a DataTemplate can be built from. The three children of the grid
            /// share its single cell, and their IsVisible bindings decide which one shows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The card has no row or column definitions, so each child added below lands in
                // the same cell, stacked in the order added.
                var balanceCard = new Grid { Margin = new Thickness(15) };

                var noBalanceLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.Center
                };
                // Binds the same HasBalance value as balanceLayout, but through the
                // BoolToReverseConverter resource, so the two layouts are switched by one flag.
                noBalanceLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardDetail.HasBalance", converter: GetResource<IValueConverter>("BoolToReverseConverter")));
                var noBalanceTap = new TapGestureRecognizer();
                // Tapping anywhere on the no-balance row runs SecondTabCommand, the same command
                // as the hidden-balance cover.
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

                var balanceLayout = new StackLayout();
                balanceLayout.SetBinding(VisualElement.IsVisibleProperty, "DashboardDetail.HasBalance");

                var balanceHeader = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
                // The visible title comes from the two spans, the Debts text followed by a colon.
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

                var moneyConverter = GetResource<IValueConverter>("MoneyConverter");
                var balanceLabel = new Label18Bold
                {
                    AutomationId = "DashboardPage_Balance_Label",
                    FontSize = 20,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    HorizontalTextAlignment = TextAlignment.End
                };
                // Column 1 is the star column, so the amount takes the width left after the
                // auto-sized title in column 0.
                Grid.SetColumn(balanceLabel, 1);
                var integerPartSpan = new Span();
                // Both spans bind the same Balance value through MoneyConverter, and the
                // MoneyFormatType parameter picks the part returned. If the converter gave 120 and
                // 50 and Currency were EUR, the label would read 120,50 EUR.
                integerPartSpan.SetBinding(Span.TextProperty, new Binding("DashboardDetail.Balance", converter: moneyConverter, converterParameter: MoneyFormatType.IntegerPart));
                var fractionalPartSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 13 };
                fractionalPartSpan.SetBinding(Span.TextProperty, new Binding("DashboardDetail.Balance", converter: moneyConverter, converterParameter: MoneyFormatType.FractionalPart));
                var currencySpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 13 };
                currencySpan.SetBinding(Span.TextProperty, "DashboardDetail.Currency");
                // The separator between the two amount parts is a literal comma span, whatever
                // separator the converter itself might use.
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
                // Binds the Text of the HtmlLabel to BalanceBannerDescription on the view model.
                bannerDescription.SetBinding(Label.TextProperty, "BalanceBannerDescription");
                balanceLayout.Children.Add(bannerDescription);

                var bannerGrid = new Grid();
                // The negative left and bottom margins push the icon 16 units past the left and
                // bottom edges of bannerGrid.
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
                // Shown when UserHasStoredCard is true. walletPayButton binds the same flag
                // through BoolToReverseConverter, so only one of the two pay controls is meant to
                // be visible at a time.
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
                // Both pay controls bind PaymentCommand, so the command run is the same whichever
                // one is shown.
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
                // The instruction button runs CreditCardsCommand, not PaymentCommand.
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
                walletPayButton.SetBinding(IconableButton.CommandProperty, "PaymentCommand");
                // Reverse of storedCardButtons, through the same converter resource as the
                // no-balance row.
                walletPayButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardDetail.UserHasStoredCard", converter: GetResource<IValueConverter>("BoolToReverseConverter")));
                bannerGrid.Children.Add(walletPayButton);
                balanceLayout.Children.Add(bannerGrid);
                balanceCard.Children.Add(balanceLayout);

                // Added last, so it is drawn above the other two children of the cell. Its white
                // fill covers them inside a 10-unit inset whenever IsBalanceHidden is true.
                var hiddenBalanceGrid = new Grid
                {
                    Margin = new Thickness(10),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                hiddenBalanceGrid.SetBinding(VisualElement.IsVisibleProperty, "IsBalanceHidden");
                var hiddenBalanceTap = new TapGestureRecognizer();
                // Tapping the cover runs SecondTabCommand. Nothing here clears IsBalanceHidden;
                // that is left to the view model.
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

                // Returns the root grid with all bindings unresolved until it receives a
                // BindingContext.
                return balanceCard;
            }
        }
    }
}
