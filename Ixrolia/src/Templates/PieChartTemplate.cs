/*
 * Lays out a two-row grid. The top row holds a header label and a filter picker, both bound to
 * this control's own properties. The lower row holds a chart area that stacks the SfChart with two
 * hidden empty-state views. Only a change of ChartSource rebuilds the chart: each series with
 * items becomes a PieSeries. IsPartial then picks whether the full NotFoundTemplate or the small
 * icon-and-label stack shows when nothing is left to draw.
 */
using System.Collections;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace Ixrolia.Templates
{
    /// <summary>
    /// A pie chart of a ChartSource's series under a header and a month filter, laid out as the
    /// stacked chart templates are: a series' items give the slices (Name, Value).
    /// </summary>
    public class PieChartTemplate : ContentView
    {
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(PieChartTemplate), string.Empty);

        public static readonly BindableProperty ChartSourceProperty = BindableProperty.Create(nameof(ChartSource), typeof(object), typeof(PieChartTemplate), null, propertyChanged: ChartSourceChanged);

        public static readonly BindableProperty FilterItemsSourceProperty = BindableProperty.Create(nameof(FilterItemsSource), typeof(IEnumerable), typeof(PieChartTemplate));

        /// <summary>
        /// Defaults to two-way, so a binding on this property carries a choice made in the picker
        /// back to its source.
        /// </summary>
        public static readonly BindableProperty SelectedFilterProperty = BindableProperty.Create(nameof(SelectedFilter), typeof(object), typeof(PieChartTemplate), null, BindingMode.TwoWay);

        /// <summary>
        /// Picks the small empty view over the full NotFoundTemplate. It is read only inside
        /// ChartSourceChanged, so changing it later does not switch a view that is already showing.
        /// </summary>
        public static readonly BindableProperty IsPartialProperty = BindableProperty.Create(nameof(IsPartial), typeof(bool), typeof(PieChartTemplate), false);

        /// <summary>
        /// Bound to the picker's visibility, so false hides the filter but keeps the header.
        /// </summary>
        public static readonly BindableProperty IsFilterVisibleProperty = BindableProperty.Create(nameof(IsFilterVisible), typeof(bool), typeof(PieChartTemplate), true);

        private readonly SfChart sfChart = new SfChart { Margin = new Thickness(20, 20, 20, 10), BackgroundColor = Color.White };
        /// <summary>
        /// Both empty-state views start hidden and share one grid cell with the chart, so whichever
        /// one shows covers the same space.
        /// </summary>
        private readonly NotFoundTemplate notFoundTemplate;
        private readonly StackLayout sl_notFound;

        public PieChartTemplate()
        {
            BackgroundColor = Color.White;
            // Read from the application resources at construction, so a missing DarkGray key makes
            // the indexer throw.
            var darkGray = (Color)Application.Current.Resources["DarkGray"];

            var header = new Label14 { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
            // These bindings use this control as their source, so they keep working whatever
            // BindingContext the page sets.
            header.SetBinding(Label.TextProperty, new Binding(nameof(HeaderText), source: this));
            var filter = new RoundedPicker { DialogTitle = AppResources.ApplyFilter, DisplayBindingPath = "Value", HeightRequest = 40, HorizontalOptions = LayoutOptions.EndAndExpand, TextColor = (Color)Application.Current.Resources["PrimaryColor"] };
            filter.SetBinding(IsVisibleProperty, new Binding(nameof(IsFilterVisible), source: this));
            filter.SetBinding(RoundedPicker.ItemsSourceProperty, new Binding(nameof(FilterItemsSource), source: this));
            filter.SetBinding(RoundedPicker.SelectedItemProperty, new Binding(nameof(SelectedFilter), source: this));

            sfChart.Legend = new ChartLegend { DockPosition = LegendPlacement.Bottom, IconHeight = 11, IconWidth = 11, ItemMargin = new Thickness(10, 2.5), Orientation = ChartOrientation.Horizontal, OverflowMode = ChartLegendOverflowMode.Wrap, LabelStyle = new ChartLegendLabelStyle { FontSize = 12, TextColor = darkGray } };
            notFoundTemplate = new NotFoundTemplate { DetailText = AppResources.NoMovementYet, IsVisible = false, SvgName = "NotFound.ChartNotFound.svg", TitleText = AppResources.NoFinancialData };
            sl_notFound = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                IsVisible = false,
                Spacing = 20,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new SvgView { HorizontalOptions = LayoutOptions.Center, Image = "ChartNotFound.svg", IsDefaultColor = true, SvgHeight = 40, SvgWidth = 40 },
                    new Label14 { HorizontalOptions = LayoutOptions.Center, Text = AppResources.DataNotFound, TextColor = darkGray }
                }
            };

            // The grid defines no rows or columns, so all three children overlap in one cell.
            var chartArea = new Grid { Children = { sfChart, notFoundTemplate, sl_notFound } };
            // Row 1 is the star row, so the chart area takes all the height left below the
            // auto-sized header.
            Grid.SetRow(chartArea, 1);
            Content = new Grid
            {
                RowSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Star } },
                Children =
                {
                    new StackLayout { Padding = new Thickness(20, 5), Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Start, Children = { header, filter } },
                    chartArea
                }
            };
        }

        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }

        public object ChartSource { get => GetValue(ChartSourceProperty); set => SetValue(ChartSourceProperty, value); }

        public IEnumerable FilterItemsSource { get => (IEnumerable)GetValue(FilterItemsSourceProperty); set => SetValue(FilterItemsSourceProperty, value); }

        public object SelectedFilter { get => GetValue(SelectedFilterProperty); set => SetValue(SelectedFilterProperty, value); }

        public bool IsPartial { get => (bool)GetValue(IsPartialProperty); set => SetValue(IsPartialProperty, value); }

        public bool IsFilterVisible { get => (bool)GetValue(IsFilterVisibleProperty); set => SetValue(IsFilterVisibleProperty, value); }

        /// <summary>
        /// As in the stacked chart templates: series with no items leave the chart as it was, and
        /// the empty-state view is switched only when a source replaces an earlier one.
        /// </summary>
        private static void ChartSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Any value that is not a ChartSource, null included, is ignored and leaves the chart
            // as it was.
            if (newValue is ChartSource source && bindable is PieChartTemplate chart)
            {
                // With no IAnimationsChecker registered, animations stay on.
                var isAnimationEnabled = DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true;
                var series = new ChartSeriesCollection();
                // A null Series list yields no series. For example, two series whose Items hold 3
                // and 0 entries give one PieSeries of three slices.
                foreach (var item in source.Series?.Where(serie => serie.Items?.Any() == true) ?? Enumerable.Empty<ChartItem>())
                    series.Add(new PieSeries { EnableAnimation = isAnimationEnabled, ItemsSource = item.Items, EnableTooltip = true, Label = item.LabelName, XBindingPath = "Name", YBindingPath = "Value" });

                var isItemExist = series.Any();
                if (isItemExist)
                    chart.sfChart.Series = series;
                // The first source set has a null oldValue and changes no visibility. The chart
                // stays visible and both empty views stay hidden, even when that source has no
                // items.
                if (oldValue != null)
                {
                    // The chart shows only when series exist. IsPartial picks which single empty
                    // view takes the opposite state, and the other view keeps whatever visibility
                    // it had.
                    chart.sfChart.IsVisible = isItemExist;
                    (chart.IsPartial ? (View)chart.sl_notFound : chart.notFoundTemplate).IsVisible = !isItemExist;
                }
            }
        }
    }
}
