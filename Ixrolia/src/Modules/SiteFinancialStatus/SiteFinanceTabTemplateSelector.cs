/*
 * Maps each finance tab's enum value to the view template that shows it; the page that creates the
 * selector assigns the four templates.
 */
using Xamarin.Forms;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    /// <summary>
    /// The view of each tab of the site's finances, by its SiteFinanceTabType.
    /// </summary>
    public class SiteFinanceTabTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CashViewTemplate { get; set; }
        public DataTemplate FinanceChartViewTemplate { get; set; }
        public DataTemplate ExpenseDistributionChartViewTemplate { get; set; }
        public DataTemplate PaidInvoicesViewTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The item must be a SiteFinanceTabType value, because a null or another type throws
            // on the cast.
            switch ((SiteFinanceTabType)item)
            {
                case SiteFinanceTabType.Cash:
                    return CashViewTemplate;
                case SiteFinanceTabType.FinanceChart:
                    return FinanceChartViewTemplate;
                case SiteFinanceTabType.ExpenseDistributionChart:
                    return ExpenseDistributionChartViewTemplate;
                // Every value other than the three above gets the paid-invoices view.
                default:
                    return PaidInvoicesViewTemplate;
            }
        }
    }
}
