using Ixrolia.Core.View;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Ixrolia.Services.ViewService;
using Ixrolia.Templates;
using Syncfusion.Data.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Ixrolia.Services.Analytic;
using Ixrolia.Base.Helper;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Modules/SiteFinancialStatus/SiteFinancialStatusPage.xaml")]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
        /// <summary>
        /// Builds the template that stacks the expense and income pie charts in one vertical
        /// scroll. The data source is the page's own BindingContext, so both charts follow the view
        /// model even when the template's own context differs.
        /// </summary>
        private DataTemplate CreateDistributionChartsTemplate()
        {
            return new DataTemplate(() =>
            {
                var expenseChart = new PieChartTemplate();
                // Bindings use the page as source, so a view model swap on the page reaches every
                // chart property without rebinding.
                expenseChart.SetBinding(PieChartTemplate.ChartSourceProperty, new Binding("BindingContext.ExpenseDistributionChartSource", source: this));
                expenseChart.SetBinding(PieChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
                expenseChart.SetBinding(PieChartTemplate.HeaderTextProperty, new Binding("BindingContext.ExpenseDistributionChartSource.ChartTitle", source: this));
                expenseChart.IsPartial = true;
                // Both charts bind the same ValidatableFilter, so a filter picked on the expense
                // chart also refilters the income chart.
                expenseChart.SetBinding(PieChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

                var incomeChart = new PieChartTemplate();
                // Row 1 puts the income chart below the expense chart. Without it, both would
                // overlap in row 0.
                Grid.SetRow(incomeChart, 1);
                incomeChart.SetBinding(PieChartTemplate.ChartSourceProperty, new Binding("BindingContext.IncomeDistiributionChartSource", source: this));
                incomeChart.SetBinding(PieChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
                incomeChart.SetBinding(PieChartTemplate.HeaderTextProperty, new Binding("BindingContext.IncomeDistiributionChartSource.ChartTitle", source: this));
                // The filter picker is hidden here, so only the expense chart sets the shared
                // filter.
                incomeChart.IsFilterVisible = false;
                incomeChart.IsPartial = true;
                incomeChart.SetBinding(PieChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

                // Fixed 450-unit rows give the grid a height of 900, which the scroll view can
                // then scroll.
                var chartsGrid = new Grid
                {
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = 450 },
                        new RowDefinition { Height = 450 }
                    }
                };
                chartsGrid.Children.Add(expenseChart);
                chartsGrid.Children.Add(incomeChart);

                return new ScrollView
                {
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                    Content = chartsGrid
                };
            });
        }
    }
}
