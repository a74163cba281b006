/*
 * Builds the row template for paid invoices, stacking three labels bound to each item's title,
 * invoice date and amount.
 */
using Autofac;
using Ixrolia.Core;
using Ixrolia.Core.Canvas.Navigation;
using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.Dashboard.Models;
using Ixrolia.Modules.Itinerary;
using Ixrolia.Modules.LeaveApplication;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Ixrolia.Modules.SiteFinancialStatus.Services.Client;
using Ixrolia.Modules.TourKit.Controls;
using Ixrolia.Styles;
using Plugin.Messaging;
using Syncfusion.SfListView.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
        private static DataTemplate CreatePaidInvoiceItemTemplate()
        {
            // Xamarin.Forms calls this factory each time it creates a row, so every row gets its
            // own labels, bound to that row's item.
            return new DataTemplate(() =>
            {
                var titleLabel = new Label();
                // nameof keeps the binding path in step if the property is renamed.
                titleLabel.SetBinding(Label.TextProperty, nameof(PaidInvoiceItem.Title));

                var invoiceDateLabel = new Label();
                invoiceDateLabel.SetBinding(Label.TextProperty, nameof(PaidInvoiceItem.InvoiceDate));

                var amountLabel = new Label();
                // With no StringFormat or converter, the amount shows the binding's default text
                // conversion.
                amountLabel.SetBinding(Label.TextProperty, nameof(PaidInvoiceItem.Amount));

                // StackLayout defaults to vertical, so title, date and amount stack top to bottom
                // in this order.
                return new StackLayout
                {
                    Children =
                    {
                        titleLabel,
                        invoiceDateLabel,
                        amountLabel
                    }
                };
            });
        }
    }
}
