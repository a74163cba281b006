/*
 * Contract for account summary data. Every call is asynchronous and wraps its payload in
 * ServiceResult. Most calls identify the account by an apartmentExternalId and profileExternalId
 * pair, and the period-based calls also take a start and end DateTime.
 */
using Ixrolia.Modules.AccountSummary.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;

namespace Ixrolia.Modules.AccountSummary
{
    public interface IAccountSummaryService
    {
        /// <summary>
        /// profileExternalId is optional and defaults to null, so this call can be made with no
        /// arguments, as GetDebtInfo always is.
        /// </summary>
        Task<ServiceResult<PaymentInfoDto>> GetPaymentInfo(string profileExternalId = null);

        Task<ServiceResult<DebtInfoDto>> GetDebtInfo();

        Task<ServiceResult<ApartmentDebtDetailDto>> GetDebtDetail(string apartmentExternalId, string profileExternalId);

        /// <summary>
        /// Narrows the debt detail query by a third key, categoryExternalId, and returns chart data
        /// rather than a detail DTO.
        /// </summary>
        Task<ServiceResult<ChartDto>> GetDebtStatusChart(string apartmentExternalId, string profileExternalId, string categoryExternalId);

        Task<ServiceResult<TransactionInfoDto>> GetTransactionInfo(string profileExternalId, System.DateTime startDate, System.DateTime endDate);

        Task<ServiceResult<List<TransactionCategoryDto>>> GetTransactionCategories(string apartmentExternalId, string profileExternalId, System.DateTime startDate, System.DateTime endDate);

        Task<ServiceResult<InvoiceDetailDto>> GetInvoiceDetail(string externalId);

        /// <summary>
        /// The PDF calls hand back their document as a string inside ServiceResult, not as a typed
        /// DTO.
        /// </summary>
        Task<ServiceResult<string>> GetInvoicePdf(string invoiceExternalId, string profileExternalId);

        Task<ServiceResult<string>> GetSummaryPdf(string apartmentExternalId, string profileExternalId, System.DateTime firstDate, System.DateTime lastDate);

        /// <summary>
        /// Only a ServiceResult&lt;object&gt; comes back, so a caller can read success from the
        /// wrapper but gets no typed payload.
        /// </summary>
        Task<ServiceResult<object>> SendSummaryMail(string emailAddress, string apartmentExternalId, string profileExternalId, System.DateTime firstDate, System.DateTime lastDate);
    }
}
