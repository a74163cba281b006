/*
 * Gets the current site's finance data from the server for the mobile app. Each public method
 * builds an ApiCallerBuilder for a path under site/current/finance, adds the fallback policy and
 * then the retry policy, and issues a GET. The builder's work runs inside Task.Run, which starts
 * it off the caller's thread and returns the unwrapped inner task. The four chart methods share
 * GetChart and differ only in the chart's path segment and their single query parameter. The class
 * keeps no state, so its calls may be made in any order.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.SiteFinancialStatus.Models;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    /// <summary>
    /// The current site's finances: which of them the user may see, its cash accounts, its charts
    /// over the last monthRange months and the invoices it has yet to pay.
    /// </summary>
    public class SiteFinancialStatusService : BaseService, ISiteFinancialStatusService
    {
        /// <summary>
        /// SpecialOfferService sets the same value; only the relative paths passed to each builder
        /// differ.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// Fetched on its own. None of the chart calls below consults it before requesting a chart.
        /// </summary>
        public Task<ServiceResult<ChartPermissionDto>> GetChartPermissions()
            => Task.Run(() => new ApiCallerBuilder<ChartPermissionDto>("site/current/finance/permissions", new ApiRequestHelper<ChartPermissionDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Takes no parameters: the path alone names the current site's cash accounts.
        /// </summary>
        public Task<ServiceResult<CashesDto>> GetCashes()
            => Task.Run(() => new ApiCallerBuilder<CashesDto>("site/current/finance/cashes", new ApiRequestHelper<CashesDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The finance chart is sized by interval, while the other three charts take monthRange.
        /// For example, GetContributionChart(6) requests charts/contribution with monthRange=6.
        /// </summary>
        public Task<ServiceResult<ChartSource>> GetFinanceChart(int interval)
            => GetChart("finance", new ApiParameter("interval", interval.ToString()));

        public Task<ServiceResult<ChartSource>> GetContributionChart(int monthRange)
            => GetChart("contribution", new ApiParameter("monthRange", monthRange.ToString()));

        public Task<ServiceResult<ChartSource>> GetExpenseDistributionChart(int monthRange)
            => GetChart("expense-distribution", new ApiParameter("monthRange", monthRange.ToString()));

        public Task<ServiceResult<ChartSource>> GetIncomeDistributionChart(int monthRange)
            => GetChart("income-distribution", new ApiParameter("monthRange", monthRange.ToString()));

        /// <summary>
        /// Paged by take and skip, with skip defaulting to 0. With take 20, the third page is
        /// GetPaidInvoices(20, 40).
        /// </summary>
        public Task<ServiceResult<PaidInvoice>> GetPaidInvoices(int take, int skip = 0)
            => Task.Run(() => new ApiCallerBuilder<PaidInvoice>("site/current/finance/invoices", new ApiRequestHelper<PaidInvoice>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter("take", take.ToString()), new ApiParameter("skip", skip.ToString())));

        /// <summary>
        /// The external id is appended to the path as given and names one paid invoice's detail.
        /// </summary>
        public Task<ServiceResult<PaidInvoiceDetail>> GetPaidInvoice(string externalId)
            => Task.Run(() => new ApiCallerBuilder<PaidInvoiceDetail>("site/current/finance/invoices/" + externalId, new ApiRequestHelper<PaidInvoiceDetail>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The chart name becomes the last path segment and range the only query parameter. It is
        /// static because it reads no instance state.
        /// </summary>
        private static Task<ServiceResult<ChartSource>> GetChart(string chart, ApiParameter range)
            => Task.Run(() => new ApiCallerBuilder<ChartSource>("site/current/finance/charts/" + chart, new ApiRequestHelper<ChartSource>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(range));
    }
}
