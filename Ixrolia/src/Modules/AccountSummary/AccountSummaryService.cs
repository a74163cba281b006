/*
 * Wraps the account-summary calls of the backend: debts, payment info, transactions, invoices and
 * statement PDFs, plus one POST that mails a statement. Every method builds an ApiCallerBuilder
 * from a path under "me/", adds the fallback and retry policies, and starts the call inside
 * Task.Run, so the builder is created on a thread-pool thread. The GET methods pass filters as
 * ApiParameter pairs, with DateTime values sent through the Date helper at the bottom. The methods
 * share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.AccountSummary.Models;

namespace Ixrolia.Modules.AccountSummary
{
    /// <summary>
    /// The user's debts, invoices and account transactions; dates go as yyyy-MM-dd.
    /// </summary>
    public class AccountSummaryService : BaseService, IAccountSummaryService
    {
        /// <summary>
        /// Each service gives its own endpoint through this override, while the methods below pass
        /// only their own path segments, such as "me/debts".
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// Only here is the profile id optional; a call with no argument still sends the
        /// profileExternalId parameter, holding null.
        /// </summary>
        public Task<ServiceResult<PaymentInfoDto>> GetPaymentInfo(string profileExternalId = null)
            => Task.Run(() => new ApiCallerBuilder<PaymentInfoDto>("me/payment-info", new ApiRequestHelper<PaymentInfoDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId)));

        /// <summary>
        /// Takes no arguments, so the request carries only the path.
        /// </summary>
        public Task<ServiceResult<DebtInfoDto>> GetDebtInfo()
            => Task.Run(() => new ApiCallerBuilder<DebtInfoDto>("me/debts", new ApiRequestHelper<DebtInfoDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The apartment id goes into the path as it is, so "A12" gives "me/apartments/A12/debts".
        /// </summary>
        public Task<ServiceResult<ApartmentDebtDetailDto>> GetDebtDetail(string apartmentExternalId, string profileExternalId)
            => Task.Run(() => new ApiCallerBuilder<ApartmentDebtDetailDto>($"me/apartments/{apartmentExternalId}/debts", new ApiRequestHelper<ApartmentDebtDetailDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId)));

        /// <summary>
        /// Two query parameters, the profile id and the category id, narrow the chart for the
        /// apartment.
        /// </summary>
        public Task<ServiceResult<ChartDto>> GetDebtStatusChart(string apartmentExternalId, string profileExternalId, string categoryExternalId)
            => Task.Run(() => new ApiCallerBuilder<ChartDto>($"me/apartments/{apartmentExternalId}/debts/chart", new ApiRequestHelper<ChartDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId), new ApiParameter("categoryExternalId", categoryExternalId)));

        /// <summary>
        /// Both ends of the range go through Date, so any time of day on startDate or endDate is
        /// dropped before sending.
        /// </summary>
        public Task<ServiceResult<TransactionInfoDto>> GetTransactionInfo(string profileExternalId, DateTime startDate, DateTime endDate)
            => Task.Run(() => new ApiCallerBuilder<TransactionInfoDto>("me/transactions", new ApiRequestHelper<TransactionInfoDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId), Date("startDate", startDate), Date("endDate", endDate)));

        /// <summary>
        /// Same range handling as GetTransactionInfo, but scoped to one apartment and returning a
        /// list.
        /// </summary>
        public Task<ServiceResult<List<TransactionCategoryDto>>> GetTransactionCategories(string apartmentExternalId, string profileExternalId, DateTime startDate, DateTime endDate)
            => Task.Run(() => new ApiCallerBuilder<List<TransactionCategoryDto>>($"me/apartments/{apartmentExternalId}/transactions", new ApiRequestHelper<List<TransactionCategoryDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId), Date("startDate", startDate), Date("endDate", endDate)));

        /// <summary>
        /// The id is concatenated, not interpolated, with the same result; a null id gives the path
        /// "me/invoices/".
        /// </summary>
        public Task<ServiceResult<InvoiceDetailDto>> GetInvoiceDetail(string externalId)
            => Task.Run(() => new ApiCallerBuilder<InvoiceDetailDto>("me/invoices/" + externalId, new ApiRequestHelper<InvoiceDetailDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The PDF comes back as a string result, with the profile id as the only parameter.
        /// </summary>
        public Task<ServiceResult<string>> GetInvoicePdf(string invoiceExternalId, string profileExternalId)
            => Task.Run(() => new ApiCallerBuilder<string>($"me/invoices/{invoiceExternalId}/pdf", new ApiRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId)));

        /// <summary>
        /// The range is sent as firstDate and lastDate rather than the startDate and endDate names
        /// the transaction calls use.
        /// </summary>
        public Task<ServiceResult<string>> GetSummaryPdf(string apartmentExternalId, string profileExternalId, DateTime firstDate, DateTime lastDate)
            => Task.Run(() => new ApiCallerBuilder<string>($"me/apartments/{apartmentExternalId}/statement/pdf", new ApiRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("profileExternalId", profileExternalId), Date("firstDate", firstDate), Date("lastDate", lastDate)));

        /// <summary>
        /// Retrying can send the statement more than once.
        /// </summary>
        public Task<ServiceResult<object>> SendSummaryMail(string emailAddress, string apartmentExternalId, string profileExternalId, DateTime firstDate, DateTime lastDate)
            => Task.Run(() => new ApiCallerBuilder<object>($"me/apartments/{apartmentExternalId}/statement/mail", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { Email = emailAddress, ProfileExternalId = profileExternalId, FirstDate = firstDate.Date, LastDate = lastDate.Date }));

        /// <summary>
        /// InvariantCulture keeps the Gregorian calendar and Western digits whatever the device
        /// culture is, so the server gets the same text on every device.
        /// </summary>
        private static ApiParameter Date(string name, DateTime date) => new ApiParameter(name, date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
    }
}
