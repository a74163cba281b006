/*
 * Declares asynchronous site finance reads: chart permissions, cashes, four chart sources, and
 * paged paid invoices with detail by external id.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using System.Threading.Tasks;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    public interface ISiteFinancialStatusService
    {
        Task<ServiceResult<ChartPermissionDto>> GetChartPermissions();
        Task<ServiceResult<CashesDto>> GetCashes();
        /// <summary>
        /// The finance chart takes an interval, while the other three charts take a month range.
        /// </summary>
        Task<ServiceResult<ChartSource>> GetFinanceChart(int interval);
        Task<ServiceResult<ChartSource>> GetContributionChart(int monthRange);
        Task<ServiceResult<ChartSource>> GetExpenseDistributionChart(int monthRange);
        Task<ServiceResult<ChartSource>> GetIncomeDistributionChart(int monthRange);
        Task<ServiceResult<PaidInvoice>> GetPaidInvoices(int take, int skip = 0);
        Task<ServiceResult<PaidInvoiceDetail>> GetPaidInvoice(string externalId);
    }

    /// <summary>
    /// None is zero, so it is the default value.
    /// </summary>
    public enum SiteFinanceTabType
    {
        None,
        Cash,
        FinanceChart,
        ExpenseDistributionChart,
        PaidInvoices
    }
}
