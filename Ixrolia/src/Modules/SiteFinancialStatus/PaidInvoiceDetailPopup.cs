/*
 * Builds, in code, a popup that lays out one invoice as titled rows bound to its context. Two
 * local helpers keep the rows uniform: Row pairs a grey title with a right-aligned value and can
 * bind the row's visibility, and Date formats a date property through the application's
 * DateConverter. The converters and colours come from Application.Current.Resources, so those keys
 * must exist before the popup is built.
 */
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    /// <summary>
    /// One invoice of the site in detail (BindingContext: PaidInvoiceDetail): its account, dates,
    /// voucher, description, withholding rate and total.
    /// </summary>
    public class PaidInvoiceDetailPopup : ContentView
    {
        public PaidInvoiceDetailPopup()
        {
            // This converter is looked up once and shared by every date binding. The indexer
            // throws if the key is missing, and the cast throws if the resource isn't an
            // IValueConverter.
            var dateConverter = (IValueConverter)Application.Current.Resources["DateConverter"];

            View Row(string title, BindingBase value, string isVisiblePath = null)
            {
                var valueLabel = new Label12 { HorizontalOptions = LayoutOptions.EndAndExpand, HorizontalTextAlignment = TextAlignment.End };
                valueLabel.SetBinding(Label.TextProperty, value);
                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { new Label10Bold { Text = title, TextColor = (Color)Application.Current.Resources["DarkGray"], VerticalOptions = LayoutOptions.Center }, valueLabel }
                };
                // A null path leaves the row always visible; only the invoice date and payment due
                // date rows pass one.
                if (isVisiblePath != null)
                    row.SetBinding(IsVisibleProperty, isVisiblePath);
                return row;
            }

            // Every date passes DateNumber as the converter parameter, so all three dates share
            // one format.
            Binding Date(string path) => new Binding(path, converter: dateConverter, converterParameter: DateFormatType.DateNumber);

            var accountLabel = new Label14 { HorizontalOptions = LayoutOptions.Center };
            accountLabel.SetBinding(Label.TextProperty, nameof(PaidInvoiceDetail.CurrentAccountText));
            // The converted total and the currency are joined by "{0} {1}", e.g. a total text of
            // "150" and a currency of "USD" read "150 USD".
            var total = new MultiBinding
            {
                Bindings = { new Binding(nameof(PaidInvoiceDetail.Total), converter: (IValueConverter)Application.Current.Resources["MoneyConverter"]), new Binding(nameof(PaidInvoiceDetail.Currency)) },
                StringFormat = "{0} {1}"
            };

            Content = new StackLayout
            {
                Padding = new Thickness(30, 25),
                Spacing = 10,
                Children =
                {
                    new Label16Bold { Text = AppResources.InvoiceDetail, HorizontalOptions = LayoutOptions.Center },
                    accountLabel,
                    new CustomDashLine(),
                    Row(AppResources.Date, Date(nameof(PaidInvoiceDetail.InvoiceDate)), nameof(PaidInvoiceDetail.IsInvoiceDateVisible)),
                    Row(AppResources.CreationDate, Date(nameof(PaidInvoiceDetail.InvoiceDocumentDate))),
                    Row(AppResources.PaymentDueDate, Date(nameof(PaidInvoiceDetail.PaymentPlanDate)), nameof(PaidInvoiceDetail.IsPaymentPlanDateVisible)),
                    Row(AppResources.DocumentNumber, new Binding(nameof(PaidInvoiceDetail.VoucherNo))),
                    Row(AppResources.Description, new Binding(nameof(PaidInvoiceDetail.Description))),
                    Row(AppResources.WithholdingRate, new Binding(nameof(PaidInvoiceDetail.StoppageRate), stringFormat: "%{0}")),
                    Row(AppResources.Total, total)
                }
            };
        }
    }
}
