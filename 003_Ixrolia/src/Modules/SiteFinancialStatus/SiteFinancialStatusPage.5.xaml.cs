using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Ixrolia.Templates;
using System.Runtime.CompilerServices;
using PanCardView;
using Ixrolia.CustomControls;
using Ixrolia.Converters;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Ixrolia.Entities;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
        /// <summary>
        /// Builds the page content: two charts stacked vertically in a scrollable grid.
        /// </summary>
        private object LoadDataTemplate()
        {
            var financeChart = new global::Ixrolia.Templates.StackedAreaChartTemplate();
            // Bindings use the page itself as source, so they resolve through the page's
            // BindingContext and update when the view model is replaced.
            financeChart.SetBinding(StackedAreaChartTemplate.ChartSourceProperty, new Binding("BindingContext.FinanceChartSource", source: this));
            financeChart.SetBinding(StackedAreaChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
            financeChart.SetBinding(StackedAreaChartTemplate.HeaderTextProperty, new Binding("BindingContext.FinanceChartSource.ChartTitle", source: this));
            financeChart.SetValue(StackedAreaChartTemplate.IsPartialProperty, true);
            // Both charts bind SelectedFilter to the same ValidatableFilter, so a filter chosen on
            // this chart also drives the contribution chart below.
            financeChart.SetBinding(StackedAreaChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

            var contributionChart = new global::Ixrolia.Templates.StackedColumnChartTemplate();
            // Places the contribution chart in the second row; the finance chart has no row set
            // and stays in row 0.
            Grid.SetRow(contributionChart, 1);
            contributionChart.SetValue(StackedColumnChartTemplate.ChartFirstColorProperty, new Color(0.9921568632125854, 0.7450980544090271, 0.10588235408067703, 1));
            contributionChart.SetValue(StackedColumnChartTemplate.ChartSecondColorProperty, new Color(0.3137255012989044, 0.27843138575553894, 0.21960784494876862, 1));
            contributionChart.SetBinding(StackedColumnChartTemplate.ChartSourceProperty, new Binding("BindingContext.ContributionChartSource", source: this));
            contributionChart.SetBinding(StackedColumnChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
            contributionChart.SetBinding(StackedColumnChartTemplate.HeaderTextProperty, new Binding("BindingContext.ContributionChartSource.ChartTitle", source: this));
            // This chart keeps the filter items and selected filter bound but hides its own filter
            // control; it follows the selection made on the finance chart.
            contributionChart.SetValue(StackedColumnChartTemplate.IsFilterVisibleProperty, false);
            contributionChart.SetValue(StackedColumnChartTemplate.IsPartialProperty, true);
            contributionChart.SetBinding(StackedColumnChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

            var grid = new global::Xamarin.Forms.Grid
            {
                // Fixed 450-unit rows give a 900-unit grid, taller than most phone screens, which
                // is why it sits inside a ScrollView.
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(450) },
                    new RowDefinition { Height = new GridLength(450) },
                },
                Children =
                {
                    financeChart,
                    contributionChart,
                }
            };

            var scrollView = new ScrollView
            {
                Content = grid,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            };
            return scrollView;
        }
    }
}
