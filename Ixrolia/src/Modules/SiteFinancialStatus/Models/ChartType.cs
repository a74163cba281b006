/*
 * Names the chart kinds; None is zero, which is the default value.
 */
namespace Ixrolia.Modules.SiteFinancialStatus.Models
{
    public enum ChartType
    {
        None,
        Finance,
        Contribution,
        Expense,
        Income
    }
}
