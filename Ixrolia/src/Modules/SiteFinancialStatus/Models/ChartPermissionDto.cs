/*
 * Five independent boolean flags, each marking whether the cash, site finance, subscription,
 * cost-and-income or unpaid-invoice view is permitted.
 */
namespace Ixrolia.Modules.SiteFinancialStatus.Models
{
    public class ChartPermissionDto
    {
        public bool HasCashPermission { get; set; }
        public bool HasSiteFinancePermission { get; set; }
        public bool HasSubscriptionChartPermission { get; set; }
        public bool HasCostAndIncomeChartPermission { get; set; }
        public bool HasUnpaidInvoicesPermission { get; set; }
    }
}
