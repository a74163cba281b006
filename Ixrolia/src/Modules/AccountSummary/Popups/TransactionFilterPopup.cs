/*
 * Builds the transaction filter form, bound by name to a TransactionFilterPopupModel. It holds one
 * button per preset period, a label showing the current range, a button bound to
 * ShowDateRangePopupCommand, and an Apply button. The preset buttons share IntervalSelectedCommand
 * and differ only in their CommandParameter.
 */
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary.Popups
{
    /// <summary>
    /// The account transactions' filter (BindingContext: TransactionFilterPopupModel): the last 1,
    /// 3, 6 or 12 months or a range of one's own, and Apply.
    /// </summary>
    public class TransactionFilterPopup : ContentView
    {
        public TransactionFilterPopup()
        {
            var intervals = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var months in new[] { 1, 3, 6, 12 })
            {
                // Id holds the month count and Value holds the label. For example, 1 gives the
                // LastMonth text, and 6 gives "6", a space and the Month text.
                var interval = new SelectableKeyValueDto { Id = months, Value = months == 1 ? AppResources.LastMonth : $"{months} {AppResources.Month}" };
                // The whole DTO is the command parameter, so the handler receives both the month
                // count and the label.
                var intervalButton = new Button { Text = interval.Value, CommandParameter = interval };
                intervalButton.SetBinding(Button.CommandProperty, nameof(TransactionFilterPopupModel.IntervalSelectedCommand));
                intervals.Children.Add(intervalButton);
            }

            // The DateConverter key must be in the application resources when this view is built,
            // because the indexer throws if the key is missing.
            var dateConverter = (IValueConverter)Application.Current.Resources["DateConverter"];
            var startSpan = new Span();
            // The path goes through FilterModel, so the label shows that model's current StartDate
            // and EndDate values.
            startSpan.SetBinding(Span.TextProperty, new Binding("FilterModel.StartDate.Value", converter: dateConverter));
            var endSpan = new Span();
            endSpan.SetBinding(Span.TextProperty, new Binding("FilterModel.EndDate.Value", converter: dateConverter));
            var rangeLabel = new Label14 { FormattedText = new FormattedString { Spans = { startSpan, new Span { Text = " - " }, endSpan } } };

            var dateRangeButton = new Button { Text = AppResources.SelectDateRange };
            dateRangeButton.SetBinding(Button.CommandProperty, nameof(TransactionFilterPopupModel.ShowDateRangePopupCommand));
            var applyButton = new Button { Text = AppResources.ApplyFilter, BackgroundColor = IxroliaColors.PrimaryColor, TextColor = Color.White };
            applyButton.SetBinding(Button.CommandProperty, nameof(TransactionFilterPopupModel.ApplyFilterCommand));

            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 10,
                Children = { new Label18Bold { Text = AppResources.TransactionSelectDateRange }, intervals, rangeLabel, dateRangeButton, applyButton }
            };
        }
    }
}
