using System;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    public partial class DebtStatusPage : BaseViewPage, ITabbedPageContent
    {
        private sealed partial class DebtRowTemplate
        {
            /// <summary>
            /// Builds one debt row in code rather than XAML. Columns: 0 names and tag, 1 overdue
            /// icon, 2 enforcement icon, 3 amount, 4 arrow; the separator spans all five and sits
            /// at the bottom of the same cells.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var tapGestureRecognizer = new TapGestureRecognizer();
                // The command lives on the list view model, not on the row item, so it is found by
                // walking up to the nearest DebtListViewModel binding context. The item itself is
                // passed as the parameter on the next line.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(path: nameof(DebtListViewModel.DebtDetailCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DebtListViewModel))));
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var apartmentNameLabel = new Label14
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center,
                    MaxLines = 1
                };
                // Hides the label when the name is null, so the stack does not reserve an empty
                // line above the profile name.
                apartmentNameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: nameof(ApartmentDebtDto.ApartmentName), converter: (IValueConverter)Application.Current.Resources["StringNullToBoolConverter"]));
                apartmentNameLabel.SetBinding(Label.TextProperty, new Binding(path: nameof(ApartmentDebtDto.ApartmentName)));

                var profileNameLabel = new Label14
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center
                };
                // The profile name shows only for tenants, while the amount label further down
                // shows only for non-tenants. Both bind to IsHirer on the ancestor view model, so
                // changing one binding means checking the other.
                profileNameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: nameof(DebtListViewModel.IsHirer), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DebtListViewModel))));
                profileNameLabel.SetBinding(Label.TextProperty, new Binding(path: nameof(ApartmentDebtDto.ProfileName)));

                var profileTypeLabel = new Label9Bold
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LineBreakMode = LineBreakMode.NoWrap,
                    MaxLines = 1,
                    Margin = new Thickness(8, 0),
                    TextColor = (Color)Application.Current.Resources["DarkGray"],
                    VerticalOptions = LayoutOptions.Center
                };
                // Bound by string literal, so renaming the property on the item type will not be
                // caught at compile time and the tag just shows empty.
                profileTypeLabel.SetBinding(Label.TextProperty, new Binding("ProfileTypeName"));

                // CornerRadius is half of the 18 height, which gives the tag rounded ends.
                // Changing one without the other changes the shape.
                var tagFrame = new Frame
                {
                    BackgroundColor = Color.White,
                    BorderColor = (Color)Application.Current.Resources["DarkGray"],
                    CornerRadius = 9,
                    HasShadow = false,
                    HeightRequest = 18,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(0, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    Content = profileTypeLabel
                };
                Grid.SetColumn(tagFrame, 1);
                // Bound by string literal. Without HasTag the empty frame would still draw its
                // border.
                tagFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTag"));

                var nameGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    Margin = new Thickness(20, 20, 0, 20),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new StackLayout
                        {
                            // Zero spacing keeps the two name lines tight. This matters when only
                            // one of them is visible.
                            Spacing = 0,
                            VerticalOptions = LayoutOptions.Center,
                            Children =
                            {
                                apartmentNameLabel,
                                profileNameLabel
                            }
                        },
                        tagFrame
                    }
                };

                var overdueIcon = new SvgView
                {
                    FitType = FitType.Horizontal,
                    HorizontalOptions = LayoutOptions.End,
                    Image = "WarningIcon.svg",
                    ImageColor = (Color)Application.Current.Resources["ErrorColor"],
                    SvgHeight = 19,
                    SvgWidth = 19,
                    VerticalOptions = LayoutOptions.Center
                };
                // Both warning icons use Auto columns, so a hidden icon gives up its width and the
                // amount moves left.
                Grid.SetColumn(overdueIcon, 1);
                overdueIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: nameof(ApartmentDebtDto.HasOverdueInvoice)));

                var executionIcon = new SvgView
                {
                    FitType = FitType.Horizontal,
                    HorizontalOptions = LayoutOptions.End,
                    Image = "ExeceutionIcon.svg",
                    ImageColor = (Color)Application.Current.Resources["ErrorColor"],
                    SvgHeight = 19,
                    SvgWidth = 19,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(executionIcon, 2);
                // Bound by string literal rather than nameof, unlike the overdue icon, so a rename
                // is not checked here.
                executionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: "HasExecutionInvoice"));

                var debtSpan = new Span();
                debtSpan.SetBinding(Span.TextProperty, new Binding(path: nameof(ApartmentDebtDto.Debt), converter: (IValueConverter)Application.Current.Resources["MoneyConverter"]));

                var currencySpan = new Span();
                // The currency comes from the page's own binding context, not from the row item.
                // That is why this binding finds the DebtStatusPage element and reads
                // BindingContext.Currency, instead of using FindAncestorBindingContext.
                currencySpan.SetBinding(Span.TextProperty, new Binding(path: "BindingContext.Currency", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(DebtStatusPage))));

                var debtLabel = new Label14
                {
                    HorizontalOptions = LayoutOptions.End,
                    LineBreakMode = LineBreakMode.NoWrap,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            debtSpan,
                            new Span
                            {
                                Text = " "
                            },
                            currencySpan
                        }
                    }
                };
                // NoWrap with MaxLines 1 keeps the amount and currency on one line. The Star
                // column 0 gets truncated before this Auto column does.
                Grid.SetColumn(debtLabel, 3);
                // Shown only for non-tenants: the reverse converter flips IsHirer.
                debtLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: "IsHirer", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DebtListViewModel)), converter: (IValueConverter)Application.Current.Resources["BoolToReverseConverter"]));

                var arrowIcon = new SvgView
                {
                    FitType = FitType.Vertical,
                    Image = "ArrowRight.svg",
                    HorizontalOptions = LayoutOptions.End,
                    ImageColor = (Color)Application.Current.Resources["ArrowColor"],
                    Margin = new Thickness(4, 0, 20, 0),
                    SvgHeight = 12,
                    SvgWidth = 12,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(arrowIcon, 4);

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    Margin = new Thickness(20, 0, 0, 0),
                    BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.End
                };
                // Without spanning all five columns, the line would stop at the first column.
                Grid.SetColumnSpan(separator, 5);

                // The tap recognizer sits on the outer grid, so a tap anywhere in the row, icons
                // included, opens the details.
                return new Grid
                {
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    GestureRecognizers =
                    {
                        tapGestureRecognizer
                    },
                    Children =
                    {
                        nameGrid,
                        overdueIcon,
                        executionIcon,
                        debtLabel,
                        arrowIcon,
                        separator
                    }
                };
            }
        }
    }
}
