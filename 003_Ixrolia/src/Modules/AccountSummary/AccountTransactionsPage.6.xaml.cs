using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Ixrolia.Converters;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Helpers;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountTransactionsPage : BaseViewPage
    {
        /// <summary>
        /// Builds the row template for the transaction list; each row binds to one
        /// TransactionInvoiceDto and lays out three columns: date, description and amounts.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once per realized row, so every view below is created fresh for
            // each item and nothing is shared between rows.
            return new DataTemplate(() =>
            {
                var root = new Grid
                {
                    HeightRequest = 64,
                    ColumnSpacing = 0,
                    RowSpacing = 5,
                    BackgroundColor = new Color(0.9725490212440491, 0.9725490212440491, 0.9725490212440491, 1),
                    ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = 44 },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
                };
                var tap = new TapGestureRecognizer();
                // The command lives on the page's view model, not on the row item, so the binding
                // uses the page as its source and walks through its BindingContext; a row's own
                // context would not resolve it.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.InvoiceDetailCommand", source: this));
                // Passes the whole row item, so the command receives the TransactionInvoiceDto for
                // the tapped row.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                root.GestureRecognizers.Add(tap);

                // No column is set, so this stack sits in column 0, the fixed 44-unit column; day,
                // short month and year stack vertically inside it.
                var shortYearMonthDayTime = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 0, VerticalOptions = LayoutOptions.CenterAndExpand };
                {
                    var dateLabel = new Label16Bold { HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center };
                    dateLabel.SetBinding(Label.TextProperty, new Binding("CreateDate", BindingMode.Default, ResourceConverter.Get<DateFormatConverter>(), DateFormatType.Day));
                    dateLabel.TextColor = Color.FromHex("#a6a6a6");
                    shortYearMonthDayTime.Children.Add(dateLabel);
                }

                {
                    var shortMonthLabel = new Label9Bold { HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center };
                    shortMonthLabel.SetBinding(Label.TextProperty, new Binding("CreateDate", BindingMode.Default, ResourceConverter.Get<DateFormatConverter>(), DateFormatType.ShortMonth));
                    shortMonthLabel.TextColor = Color.FromHex("#a6a6a6");
                    shortYearMonthDayTime.Children.Add(shortMonthLabel);
                }

                {
                    var yearLabel = new Label9Bold { HorizontalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center };
                    yearLabel.SetBinding(Label.TextProperty, new Binding("CreateDate", BindingMode.Default, ResourceConverter.Get<DateFormatConverter>(), DateFormatType.Year));
                    yearLabel.TextColor = Color.FromHex("#a6a6a6");
                    shortYearMonthDayTime.Children.Add(yearLabel);
                }
                // Children of the grid overlap unless placed by column; the same applies to the
                // description, amount and separator views added below.
                root.Children.Add(shortYearMonthDayTime);

                var description = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 4, VerticalOptions = LayoutOptions.CenterAndExpand };
                Grid.SetColumn(description, 1);

                // The due date text and the overdue tag share one horizontal line, so the tag
                // appears directly after the date.
                var dueDate = new StackLayout { Orientation = StackOrientation.Horizontal };

                {
                    var dueDateSpan = new Span();
                    // The span is built and bound before the label so it can be placed last in the
                    // formatted text, after the fixed caption and the space.
                    dueDateSpan.SetBinding(Span.TextProperty, new Binding("DueDate", BindingMode.Default, ResourceConverter.Get<DateFormatConverter>(), DateFormatType.DateNumber));
                    var lastPaymentLabel = new Label10
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        TextColor = Color.FromHex("#a6a6a6"),
                        FormattedText = new FormattedString
                        {
                            Spans =
                            {
                                new Span { Text = AppResources.LastPayment},
                                new Span { Text =" "},
                                dueDateSpan,
                            }
                        }
                    };
                    // The whole caption hides when HasDueDate is false, so rows without a due date
                    // show only the description in this column.
                    lastPaymentLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(TransactionInvoiceDto.HasDueDate));
                    dueDate.Children.Add(lastPaymentLabel);
                }

                var tag = new TagLabel
                {
                    Text = AppResources.OverDue,
                    TextColor = ResourceConstants.AppBase.ErrorColor,
                    BorderColor = ResourceConstants.AppBase.ErrorColor,
                    FillColor = Color.White,
                    VerticalOptions = LayoutOptions.Center
                };

                // The overdue tag has its own visibility binding, separate from HasDueDate, so it
                // shows only when IsDueDateExpired is true.
                tag.SetBinding(VisualElement.IsVisibleProperty, nameof(TransactionInvoiceDto.IsDueDateExpired));
                dueDate.Children.Add(tag);

                description.Children.Add(dueDate);

                {
                    var transactionDescription = new Label12 { HorizontalOptions = LayoutOptions.Start, LineBreakMode = LineBreakMode.TailTruncation, MaxLines = 2 };
                    // The converter swaps an empty description for a dash, which keeps the cell
                    // from collapsing to a blank line.
                    transactionDescription.SetBinding(Label.TextProperty, new Binding(nameof(TransactionInvoiceDto.Description), BindingMode.Default, ResourceConverter.Get<StringEmptyToDashConverter>()));
                    transactionDescription.VerticalOptions = LayoutOptions.CenterAndExpand;
                    description.Children.Add(transactionDescription);
                }
                root.Children.Add(description);

                // The Auto column takes the width of the wider of the amount and the balance; the
                // 12-unit side margins keep it off the description and the row edge.
                var money = new StackLayout { Margin = new Thickness(12, 0, 12, 0), HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 0, VerticalOptions = LayoutOptions.CenterAndExpand };
                Grid.SetColumn(money, 2);

                {
                    var amountSpan = new Span();
                    amountSpan.SetBinding(Span.TextProperty, new Binding(nameof(TransactionInvoiceDto.Amount), BindingMode.Default, ResourceConverter.Get<MoneyFormatConverter>(), MoneyFormatType.MinusAndPlus));
                    var amountValue = new Label14Bold { FormattedText = new FormattedString { Spans = { amountSpan } }, HorizontalOptions = LayoutOptions.End, HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Center };
                    // Colour and text both bind to Amount with the same MinusAndPlus mode, so the
                    // sign shown and the colour chosen stay consistent.
                    amountValue.SetBinding(Label.TextColorProperty, new Binding(nameof(TransactionInvoiceDto.Amount), BindingMode.Default, ResourceConverter.Get<MoneyColorConverter>(), MoneyColorType.MinusAndPlus));
                    money.Children.Add(amountValue);
                }

                {
                    var balanceSpan = new Span();
                    balanceSpan.SetBinding(Span.TextProperty, new Binding(nameof(TransactionInvoiceDto.Balance), BindingMode.Default, ResourceConverter.Get<MoneyFormatConverter>(), MoneyFormatType.MinusAndPlus));
                    var balanceLabel = new Label10 { FormattedText = new FormattedString { Spans = { new Span { Text = AppResources.ShortBalance }, new Span { Text = " " }, balanceSpan } }, HorizontalOptions = LayoutOptions.End, HorizontalTextAlignment = TextAlignment.End, LineBreakMode = LineBreakMode.TailTruncation, VerticalOptions = LayoutOptions.CenterAndExpand };
                    balanceLabel.TextColor = Color.FromHex("#a6a6a6");
                    money.Children.Add(balanceLabel);
                }
                root.Children.Add(money);

                // The separator spans all three columns and aligns to the bottom; the 20-unit left
                // inset keeps it from touching the screen edge.
                var line = new BoxView { BackgroundColor = ResourceConstants.AppBase.LineColor, HeightRequest = 1, VerticalOptions = LayoutOptions.End, Margin = new Thickness(20, 0, 0, 0) };
                Grid.SetColumnSpan(line, 3);
                root.Children.Add(line);
                return root;
            });
        }

    }
}
