/*
 * Renders a stacked column chart whose data, header, filter and two series colors come in through
 * bindable properties. Assigning a ChartSource fires a static callback that builds one stacking
 * column series per source series and replaces the chart's series only when some series has items.
 * The callback then applies a two-color palette and switches between the chart and a not-found
 * view. The not-found view is picked by IsPartial when the callback runs, so IsPartial should be
 * set before ChartSource changes.
 */
using System;
using System.Collections;
using System.Linq;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StackedColumnChartTemplate : ContentView
    {
        public static readonly BindableProperty HeaderTextProperty =
	        BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(StackedColumnChartTemplate),
				                    string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty ChartSourceProperty =
	        BindableProperty.Create(nameof(ChartSource), typeof(Object), typeof(StackedColumnChartTemplate), null,
                                    BindingMode.TwoWay, null, ChartSourceChanged);

        public static readonly BindableProperty IsFilterVisibleProperty =
	        BindableProperty.Create(nameof(IsFilterVisible), typeof(bool), typeof(StackedColumnChartTemplate), true,
                                    BindingMode.TwoWay);

        public static readonly BindableProperty IsPartialProperty =
	        BindableProperty.Create(nameof(IsPartial), typeof(bool), typeof(StackedColumnChartTemplate), false,
                                    BindingMode.TwoWay);

        public static readonly BindableProperty FilterItemsSourceProperty =
	        BindableProperty.Create(nameof(FilterItemsSource), typeof(IEnumerable), typeof(StackedColumnChartTemplate),
                                    null, BindingMode.TwoWay);

        /// <summary>
        /// OneWayToSource pushes the control's value out to the bound source; a value set on the
        /// source never flows back into the control.
        /// </summary>
        public static readonly BindableProperty SelectedFilterProperty =
	        BindableProperty.Create(nameof(SelectedFilter), typeof(object), typeof(StackedColumnChartTemplate), null,
                                    BindingMode.OneWayToSource);
        /// <summary>
        /// Both colors are read only inside the ChartSource callback, so changing them afterwards
        /// does not repaint the chart until the next source assignment.
        /// </summary>
        public static readonly BindableProperty ChartFirstColorProperty =
	        BindableProperty.Create(nameof(ChartFirstColor), typeof(Color), typeof(StackedColumnChartTemplate), null,
                                    BindingMode.OneWayToSource);

        public static readonly BindableProperty ChartSecondColorProperty =
	        BindableProperty.Create(nameof(ChartSecondColor), typeof(Color), typeof(StackedColumnChartTemplate), null,
                                    BindingMode.OneWayToSource);              

        public string HeaderText
        {
	        get => (string)GetValue(HeaderTextProperty);
	        set => SetValue(HeaderTextProperty, value);
        }

        public object ChartSource
        {
	        get => GetValue(ChartSourceProperty);
	        set => SetValue(ChartSourceProperty, value);
        }

        public bool IsFilterVisible
        {
	        get => (bool)GetValue(IsFilterVisibleProperty);
	        set => SetValue(IsFilterVisibleProperty, value);
        }

        public bool IsPartial
        {
	        get => (bool)GetValue(IsPartialProperty);
	        set => SetValue(IsPartialProperty, value);
        }

        public IEnumerable FilterItemsSource
        {
	        get => (IEnumerable)GetValue(FilterItemsSourceProperty);
	        set => SetValue(FilterItemsSourceProperty, value);
        }

        public object SelectedFilter
        {
	        get => GetValue(SelectedFilterProperty);
	        set => SetValue(SelectedFilterProperty, value);
        }

        public Color ChartFirstColor
        {
	        get => (Color)GetValue(ChartFirstColorProperty);
	        set => SetValue(ChartFirstColorProperty, value); 
        }

        public Color ChartSecondColor
        {
         get => (Color)GetValue(ChartSecondColorProperty);
	        set => SetValue(ChartSecondColorProperty, value);
         
        }          
        
        /// <summary>
        /// Every series of this control shares this template: a horizontal row holding one white
        /// label bound to the TooltipText of the data point under the tooltip.
        /// </summary>
        public readonly DataTemplate TooltipTemplate = new DataTemplate(() =>
        {
	        var layout = new StackLayout { Orientation = StackOrientation.Horizontal };
	        var label = new CustomControls.Label10
	        {
		        TextColor = Color.White
	        };
	        label.SetBinding(Label.TextProperty, "TooltipText");
			layout.Children.Add(label);
			return layout;

		});

        public StackedColumnChartTemplate()
        {
            InitializeComponent();
        }

        static void ChartSourceChanged(BindableObject bindable, object oldValue, object newValue)
         {

            // A null or non-ChartSource value falls through untouched, so the previous series and
            // visibility stay as they were.
            if (newValue is ChartSource source && bindable is StackedColumnChartTemplate chart)
            {
            // Totals the items across all series: for example, series with 3 and 0 items give 3,
            // which is enough to replace the chart.
            var numberOfStack = 0;
            var stackedColumnChartSeries = new ChartSeriesCollection();
            if (source.Series != null && source.Series.Any())
            {
                // Animations stay on when no IAnimationsChecker is registered, because the null
                // result falls back to true.
                var animations = DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true;
                foreach (var item in source.Series)
                {
                    // All series share the grouping label "GroupOne", so they stack into a single
                    // column per category, with X taken from each item's Name and Y from its
                    // Value.
                    var newSeries = new StackingColumnSeries
                    {
                        EnableAnimation = animations,
                        ListenPropertyChange = true,
                        ItemsSource = item.Items,
                        EnableTooltip = true,
                        StrokeWidth = 0d,
                        TooltipTemplate = chart.TooltipTemplate,
                        LegendIcon = ChartLegendIcon.SeriesType,
                        GroupingLabel = "GroupOne",
                        Label = item.LabelName,
                        XBindingPath = "Name",
                        YBindingPath = "Value"
                    };
	                numberOfStack += item.Items.Count;
                    stackedColumnChartSeries.Add(newSeries);
                }
            }

            // This is false when there are no series or every series is empty; the chart then
            // keeps its previous series and the not-found view is shown instead.
            bool newChart = stackedColumnChartSeries.Any() && numberOfStack > 0;

            if (newChart)
                chart.sfChart.Series = stackedColumnChartSeries;

            // The palette is only replaced when the chart already has a color model, and series
            // take their colors from the two-entry list in order.
            if (chart.sfChart.ColorModel != null)
            {
                var palette = new ChartColorModel
                {
                    Palette = ChartColorPalette.Custom,
                    CustomBrushes = new System.Collections.Generic.List<Color> { chart.ChartFirstColor, chart.ChartSecondColor}
				
                };

                chart.sfChart.ColorModel = palette;
            }
            

            // The first assignment, coming from the default null, leaves visibility untouched;
            // only later source changes toggle the chart and the not-found view.
            if (oldValue != null)
                chart.SetNotFoundTemplateVisibilty(chart, newChart);
            }
        }

        /// <summary>
        /// Shows the chart when items exist, otherwise the not-found view. IsPartial is read from
        /// this instance rather than from the chart argument, which is the same object when called
        /// from the source callback.
        /// </summary>
        public void SetNotFoundTemplateVisibilty(StackedColumnChartTemplate chart, bool isItemExist)
        {
            chart.sfChart.IsVisible = isItemExist;

            if (IsPartial)
            {
                chart.sl_notFound.IsVisible = !isItemExist;
            }
            else
            {
                chart.notFoundTemplate.IsVisible = !isItemExist;
            }
        }
    }
}
