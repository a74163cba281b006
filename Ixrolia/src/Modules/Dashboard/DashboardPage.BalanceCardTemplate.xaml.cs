/*
 * Builds in code the view tree for a dashboard balance card and returns it from LoadDataTemplate.
 * The root Grid holds three overlays: a no-debt row, a balance row with a pay button, and a white
 * cover for a hidden balance. Bindings on the binding context decide which overlays show:
 * DashboardDetail.HasBalance for the first two, IsBalanceHidden for the cover. Each overlay also
 * carries a tap recognizer bound to SecondTabCommand. Colors and converters come from
 * FindResource, which searches the elements in parentValues before the application resources.
 */
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private sealed partial class BalanceCardTemplate
        {
            /// <summary>
            /// Each call builds a new tree. rootGrid has no row or column definitions, so all three
            /// children share cell 0,0 and stack on top of each other in the order they are added.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var rootGrid = new Grid();

                var noBalanceLayout = new StackLayout
                {
                    AutomationId = "DashboardPage_BalanceNotFound_Layout",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d,
                    VerticalOptions = LayoutOptions.Center
                };
                // This binds the same path as balanceGrid's visibility, but through the
                // BoolToReverseConverter resource. The cast throws if that resource is not an
                // IValueConverter.
                noBalanceLayout.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("DashboardDetail.HasBalance", converter: (IValueConverter)FindResource("BoolToReverseConverter")));
                // A tap anywhere on the row runs the SecondTabCommand of the binding context, not
                // just a tap on the arrow.
                noBalanceLayout.GestureRecognizers.Add(CreateTapRecognizer("SecondTabCommand"));

                var confettiIcon = new SvgView
                {
                    Margin = new Thickness(20d, 0d, 0d, 0d),
                    AutomationId = "DashboardPage_BalanceNotFound_Icon",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                // CustomSize is paired with the explicit 46 by 62 height and width set below.
                confettiIcon.SetValue(SvgView.FitTypeProperty, FitType.CustomSize);
                confettiIcon.SetValue(SvgView.ImageProperty, "Confetti2.svg");
                confettiIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                confettiIcon.SetValue(SvgView.SvgHeightProperty, 46);
                confettiIcon.SetValue(SvgView.SvgWidthProperty, 62);
                noBalanceLayout.Children.Add(confettiIcon);

                var noDebtLabel = new Label16Bold
                {
                    AutomationId = "DashboardPage_BalanceNotFoundDescription_Label",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Text = AppResources.NoDebt,
                    VerticalOptions = LayoutOptions.Center
                };
                noBalanceLayout.Children.Add(noDebtLabel);

                // The right margin of 10 keeps the arrow off the card edge. The confetti icon has
                // a left margin of 20.
                var arrowIcon = new SvgView
                {
                    Margin = new Thickness(0d, 0d, 10d, 0d),
                    AutomationId = "DashboardPage_BalanceNotFound_Icon",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                // Horizontal fit is used here, unlike the confetti icon's CustomSize, with a 20 by
                // 20 box.
                arrowIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                arrowIcon.SetValue(SvgView.ImageProperty, "ArrowRightForm.svg");
                arrowIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                arrowIcon.SetValue(SvgView.SvgHeightProperty, 20);
                arrowIcon.SetValue(SvgView.SvgWidthProperty, 20);
                noBalanceLayout.Children.Add(arrowIcon);

                rootGrid.Children.Add(noBalanceLayout);

                // The star column gives the text all the width the Auto column does not take. The
                // Auto column is sized to the pay button.
                var balanceGrid = new Grid
                {
                    Margin = new Thickness(15d),
                    AutomationId = "DashboardPage_Balance_Layout",
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    ColumnSpacing = 0d
                };
                // No converter is used here, so this grid shows when HasBalance is true.
                balanceGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("DashboardDetail.HasBalance"));
                balanceGrid.GestureRecognizers.Add(CreateTapRecognizer("SecondTabCommand"));

                var balanceLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Spacing = 0d,
                    VerticalOptions = LayoutOptions.Center
                };

                var balanceTitleLabel = new Label14Bold
                {
                    AutomationId = "DashboardPage_BalanceTitle_Label",
                    HorizontalOptions = LayoutOptions.Start,
                    Text = AppResources.Debts,
                    VerticalOptions = LayoutOptions.Center
                };
                balanceLayout.Children.Add(balanceTitleLabel);

                var balanceLabel = new Label18Bold
                {
                    AutomationId = "DashboardPage_Balance_Label",
                    FontSize = 20d,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start
                };

                // The spans join in this order: integer part, a literal comma, fractional part, a
                // space, currency. For example, parts "120" and "50" with currency "USD" read
                // "120,50 USD". The last two pieces are drawn at 13 bold and the rest at the
                // label's size of 20.
                var balanceText = new FormattedString();

                var integerSpan = new Span();
                // Both amount spans bind the same Balance value. Only the MoneyFormatType
                // converter parameter differs, so the converter is asked once for each part.
                integerSpan.SetBinding(Span.TextProperty,
                    new Binding("DashboardDetail.Balance", converter: (IValueConverter)FindResource("MoneyConverter"), converterParameter: MoneyFormatType.IntegerPart));
                balanceText.Spans.Add(integerSpan);

                // The decimal separator is a fixed comma and does not come from the current
                // culture.
                balanceText.Spans.Add(new Span { Text = "," });

                var fractionalSpan = new Span
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 13d
                };
                fractionalSpan.SetBinding(Span.TextProperty,
                    new Binding("DashboardDetail.Balance", converter: (IValueConverter)FindResource("MoneyConverter"), converterParameter: MoneyFormatType.FractionalPart));
                balanceText.Spans.Add(fractionalSpan);

                balanceText.Spans.Add(new Span { Text = " " });

                var currencySpan = new Span
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 13d
                };
                currencySpan.SetBinding(Span.TextProperty, new Binding("DashboardDetail.Currency"));
                balanceText.Spans.Add(currencySpan);

                balanceLabel.FormattedText = balanceText;
                balanceLayout.Children.Add(balanceLabel);
                balanceGrid.Children.Add(balanceLayout);

                var paymentButton = new IconableButton
                {
                    AutomationId = "DashboardPage_BalancePayment_Button",
                    HeightRequest = 40d,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };
                // Column 1 is the Auto column, so the button keeps its natural width at the right.
                Grid.SetColumn(paymentButton, 1);
                paymentButton.BorderColor = (Color)FindResource("PrimaryColor");
                // A radius of 20 on a 40-high button gives fully rounded ends.
                paymentButton.SetValue(IconableButton.BorderRadiusProperty, new Thickness(20d));
                // PaymentCommand is resolved on the binding context, separately from the
                // SecondTabCommand bound on the grid that holds the button.
                paymentButton.SetBinding(IconableButton.CommandProperty, new Binding("PaymentCommand"));
                paymentButton.FillColor = (Color)FindResource("PrimaryColor");
                paymentButton.SetValue(IconableButton.IconSourceProperty, "Wallet2.svg");
                paymentButton.SetValue(IconableButton.TextProperty, AppResources.Pay);
                paymentButton.SetValue(IconableButton.TextColorProperty, Color.White);
                balanceGrid.Children.Add(paymentButton);

                rootGrid.Children.Add(balanceGrid);

                // This grid is added to rootGrid last, so it is drawn above the other two
                // overlays. Its white background and FillAndExpand options cover them when it is
                // visible.
                var hiddenBalanceGrid = new Grid
                {
                    Margin = new Thickness(10d),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // IsBalanceHidden sits at the top of the binding context, not under
                // DashboardDetail. It works on its own, separate from HasBalance.
                hiddenBalanceGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBalanceHidden"));
                hiddenBalanceGrid.GestureRecognizers.Add(CreateTapRecognizer("SecondTabCommand"));

                var hiddenBalanceLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 8d,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                var collapseIcon = new SvgView
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // The icon uses vertical fit with a 17 by 22 box. Its color comes from the
                // DarkGray resource instead of the SVG's own colors.
                collapseIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
                collapseIcon.SetValue(SvgView.ImageProperty, "CollapseIcon.svg");
                collapseIcon.ImageColor = (Color)FindResource("DarkGray");
                collapseIcon.SetValue(SvgView.SvgHeightProperty, 17);
                collapseIcon.SetValue(SvgView.SvgWidthProperty, 22);
                hiddenBalanceLayout.Children.Add(collapseIcon);

                var hiddenBalanceLabel = new Label14Bold
                {
                    Text = AppResources.ClosedBalanceDisplay
                };
                // The text color uses the same DarkGray resource as the icon, so the two match.
                hiddenBalanceLabel.TextColor = (Color)FindResource("DarkGray");
                hiddenBalanceLayout.Children.Add(hiddenBalanceLabel);

                hiddenBalanceGrid.Children.Add(hiddenBalanceLayout);
                rootGrid.Children.Add(hiddenBalanceGrid);

                return rootGrid;
            }

            /// <summary>
            /// Each call returns a new recognizer, so no recognizer instance is shared between the
            /// three overlays. The command path is resolved against the binding context of the
            /// element it is attached to.
            /// </summary>
            private static TapGestureRecognizer CreateTapRecognizer(string commandPath)
            {
                var tapRecognizer = new TapGestureRecognizer();
                tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath));
                return tapRecognizer;
            }

            /// <summary>
            /// The loop searches parentValues in order, and the first VisualElement whose Resources
            /// contain the key wins. Entries that are not VisualElements, or that have null
            /// Resources, are skipped. If parentValues is null, the search goes straight to the
            /// application.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var value in parentValues)
                    {
                        if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                        {
                            return resource;
                        }
                    }
                }

                // This falls back to the application-wide dictionary through its indexer, not
                // TryGetValue, so it needs Application.Current to be set.
                return Application.Current.Resources[key];
            }
        }
    }
}
