/*
 * Holds shared account-summary actions. ShowInvoiceDetail fetches an invoice through the given
 * service, adds the currency, the execution flag and two commands, and shows it in a popup. Its
 * pay command closes the popup and calls OpenPaymentPage, which asks the service for a payment URL
 * when none is passed and opens it in a web view. A failed invoice fetch or a missing payment link
 * shows a three-second error toast.
 */
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Common;
using Ixrolia.Globalization;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.AccountSummary.Popups;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary
{
    public static class AccountSummaryHelper
    {
        /// <summary>
        /// The profile type's EnumDisplay text.
        /// </summary>
        public static string ToProfileTypeName(ProfileType profileType)
            => typeof(ProfileType).GetField(profileType.ToString())?.GetCustomAttribute<EnumDisplayAttribute>()?.Name;

        /// <summary>
        /// Shows an invoice's detail popup; its Pay opens the profile's payment page. Both invoice
        /// lists (debt detail, account transactions) open their invoices here.
        /// </summary>
        public static async Task ShowInvoiceDetail(IAccountSummaryService service, string invoiceExternalId, string profileExternalId, string currency, bool isExecution)
        {
            var result = await service.GetInvoiceDetail(invoiceExternalId);
            if (!result.Success)
            {
                DialogManager.ShowToast(result.Message ?? AppResources.SomethingWentWrong, System.TimeSpan.FromSeconds(3), CustomControls.ToastType.Error);
                return;
            }

            // The currency and execution flag come from the calling list. The commands capture the
            // service and both ids, so the popup can act without a service of its own.
            var invoice = result.Data;
            invoice.Currency = currency;
            invoice.IsExecution = isExecution;
            invoice.PaymentCommand = new CustomCommand(async () =>
            {
                await DialogManager.CloseActionPopup();
                await OpenPaymentPage(service, profileExternalId);
            });
            invoice.InvoicePreviewCommand = new CustomCommand(async () =>
            {
                var pdf = await service.GetInvoicePdf(invoiceExternalId, profileExternalId);
                // The preview opens only when the call succeeds with a non-empty URL; otherwise
                // the popup stays open and no message is shown.
                if (pdf.Success && !string.IsNullOrEmpty(pdf.Data))
                {
                    await DialogManager.CloseActionPopup();
                    await NavigationManager.NavigateTo(new WebViewPage(pdf.Data, AppResources.ReceiptPreview));
                }
            });
            await DialogManager.ShowCustomInformationPopup(new InvoiceDetailPopup { BindingContext = invoice });
        }

        /// <summary>
        /// Opens the payment page of the profile (of all the user's debts without one).
        /// </summary>
        public static async Task OpenPaymentPage(IAccountSummaryService service, string profileExternalId = null, string paymentUrl = null)
        {
            // A supplied URL skips the service call. A result without data leaves the URL empty,
            // and the next check turns that into a toast.
            if (string.IsNullOrEmpty(paymentUrl))
                paymentUrl = (await service.GetPaymentInfo(profileExternalId)).Data?.Url;

            if (string.IsNullOrEmpty(paymentUrl))
                DialogManager.ShowToast(AppResources.NotFoundPaymentLink, System.TimeSpan.FromSeconds(3), CustomControls.ToastType.Error);
            else
                await NavigationManager.NavigateTo(new WebViewPage(paymentUrl, AppResources.Payment));
        }
    }
}
