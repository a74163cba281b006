/*
 * Hosts a stacked-area chart whose series are rebuilt whenever a ChartSource object is bound to
 * ChartSource. The property-changed callback turns each entry of the source's Series into a
 * stacking area series, then assigns the series to sfChart and toggles between the chart and a
 * not-found view. IsPartial decides which of two not-found elements is used. The header text,
 * filter list and selected filter are plain bindable properties.
 */
using System.Collections;
using System.Linq;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Templates
{
    /// <summary>
    /// Defines the <see cref="StackedAreaChartTemplate" />.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StackedAreaChartTemplate : ContentView
    {
        /// <summary>
        /// Defines the HeaderTextProperty.
        /// </summary>
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(StackedAreaChartTemplate), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Defines the ChartSourceProperty.
        /// </summary>
        public static readonly BindableProperty ChartSourceProperty = BindableProperty.Create(nameof(ChartSource), typeof(object), typeof(StackedAreaChartTemplate), null, BindingMode.OneWay, propertyChanged: ChartSourceChanged);

        public static readonly BindableProperty FilterItemsSourceProperty = BindableProperty.Create(nameof(FilterItemsSource), typeof(IEnumerable), typeof(StackedAreaChartTemplate), null, BindingMode.OneWay);

        /// <summary>
        /// TwoWay lets a filter chosen inside this view flow back to the bound source without an
        /// explicit binding mode at the use site.
        /// </summary>
        public static readonly BindableProperty SelectedFilterProperty = BindableProperty.Create(nameof(SelectedFilter), typeof(object), typeof(StackedAreaChartTemplate), null, BindingMode.TwoWay);

        /// <summary>
        /// Read by SetNotFoundTemplateVisibilty to pick sl_notFound when true, otherwise
        /// notFoundTemplate.
        /// </summary>
        public static readonly BindableProperty IsPartialProperty = BindableProperty.Create(nameof(IsPartial), typeof(bool), typeof(PieChartTemplate), false, BindingMode.OneWay);

        public StackedAreaChartTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the HeaderText.
        /// </summary>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ChartSource.
        /// </summary>
        public object ChartSource
        {
            get { return GetValue(ChartSourceProperty); }
            set { SetValue(ChartSourceProperty, value); }
        }

        public IEnumerable FilterItemsSource
        {
            get { return (IEnumerable)GetValue(FilterItemsSourceProperty); }
            set { SetValue(FilterItemsSourceProperty, value); }
        }

        public object SelectedFilter
        {
            get { return GetValue(SelectedFilterProperty); }
            set { SetValue(SelectedFilterProperty, value); }
        }

        public bool IsPartial
        {
            get { return (bool)GetValue(IsPartialProperty); }
            set { SetValue(IsPartialProperty, value); }
        }

        /// <summary>
        /// Defines the ToolTip Template.
        /// </summary>
        public readonly DataTemplate TooltipTemplate = new DataTemplate(() =>
        {
            StackLayout stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
            };

            CustomControls.Label10 labelData = new CustomControls.Label10()
            {
                TextColor = Color.White,
            };

            labelData.SetBinding(Label.TextProperty, "TooltipText");

            stackLayout.Children.Add(labelData);

            return stackLayout;
        });

        private static void ChartSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Any other value, including null, leaves the chart and visibility untouched.
            if (newValue is ChartSource source && bindable is StackedAreaChartTemplate chart)
            {
                ChartSeriesCollection chartSeries = new ChartSeriesCollection();

                // With a null or empty Series, chartSeries stays empty and the chart keeps
                // whatever series it already had.
                if (source.Series != null && source.Series.Any())
                {
                    // If no IAnimationsChecker is registered, Get returns null and animations
                    // default to on.
                    var isAnimationEnabled = DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true;

                    // Adding series to Chart series.
                    foreach (var item in source.Series.Select(serie => new StackingAreaSeries()
                    {
                        EnableAnimation = isAnimationEnabled,
                        ListenPropertyChange = true,
                        ItemsSource = serie.Items,
                        EnableTooltip = true,
                        StrokeWidth = 1,
                        TooltipTemplate = chart.TooltipTemplate,
                        LegendIcon = ChartLegendIcon.Circle,
                        GroupingLabel = "GroupOne",
                        Label = serie.LabelName,
                        XBindingPath = "Name",
                        YBindingPath = "Value",
                    }))
                    {
                        chartSeries.Add(item);
                    }
                }

                // For example, a source with two series gives true, shows sfChart and hides the
                // not-found view; an empty source gives false and the reverse.
                var isItemExist = chartSeries.Any();
                if (isItemExist)
                    chart.sfChart.Series = chartSeries;
                // Visibility is only adjusted on later assignments, so the first bound source
                // never changes what the XAML initially shows.
                if (oldValue != null)
                    chart.SetNotFoundTemplateVisibilty(chart, isItemExist);
            }
        }

        /// <summary>
        /// Element visibility is set on the passed chart, while IsPartial is read from the instance
        /// the method is called on; the callback passes the same object for both.
        /// </summary>
        public void SetNotFoundTemplateVisibilty(StackedAreaChartTemplate chart, bool isItemExist)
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
