/*
 * Builds the row template for the transaction list, where each row is a horizontal cell with a
 * date column, a details column and an amounts column. Every control binds by property name to a
 * TransactionInvoiceDto, the item the row shows. Tapping a row passes that row's item to a command
 * taken from the page's view model. The factory lambda runs each time a cell is created, so every
 * cell gets its own controls and its own gesture recognizer.
 */
using Ixrolia.Modules.AccountSummary.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary
{
    public partial class AccountTransactionsPage
    {
        private DataTemplate CreateTransactionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var dayLabel = new Label();
                // The same CreateDate is bound three times with different format strings, so one
                // date splits into a day label, an abbreviated month label and a year label.
                dayLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.CreateDate), stringFormat: "{0:dd}");

                var monthLabel = new Label();
                monthLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.CreateDate), stringFormat: "{0:MMM}");

                var yearLabel = new Label();
                yearLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.CreateDate), stringFormat: "{0:yyyy}");

                var dateStack = new StackLayout
                {
                    Children = { dayLabel, monthLabel, yearLabel }
                };

                var dueDateLabel = new Label();
                // Visibility follows HasDueDate, so the due-date text is hidden for items where
                // that flag is false.
                dueDateLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(TransactionInvoiceDto.HasDueDate));
                dueDateLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.DueDate));

                var expiredIndicator = new BoxView();
                // The BoxView acts as a marker that appears only for items whose IsDueDateExpired
                // is true.
                expiredIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(TransactionInvoiceDto.IsDueDateExpired));

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.Description));

                var amountLabel = new Label();
                amountLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.Amount));

                var amountDetailLabel = new Label();
                amountDetailLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.Amount));

                var balanceLabel = new Label();
                balanceLabel.SetBinding(Label.TextProperty, nameof(TransactionInvoiceDto.Balance));

                var detailStack = new StackLayout
                {
                    Children = { descriptionLabel, dueDateLabel, expiredIndicator }
                };

                var amountStack = new StackLayout
                {
                    Children = { amountLabel, amountDetailLabel, balanceLabel }
                };

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { dateStack, detailStack, amountStack }
                };

                var tapGesture = new TapGestureRecognizer();
                // The command lives on the page's view model, so it is read through the page's
                // BindingContext; the row's own context would not resolve it.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.InvoiceDetailCommand", source: this));
                // The path "." binds to the row's whole item, so the command receives the
                // TransactionInvoiceDto itself rather than one of its properties.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                row.GestureRecognizers.Add(tapGesture);

                // The row is wrapped in a ViewCell so the template yields a cell rather than a
                // bare view.
                return new ViewCell { View = row };
            });
        }
    }
}
