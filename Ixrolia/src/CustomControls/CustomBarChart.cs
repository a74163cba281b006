/*
 * A Xamarin.Forms view that turns a two-series ChartSource into paired bar items, keeps one item
 * selected, copies its texts into a footer and scrolls its bar into view. Setting ChartSource runs
 * ChartSourceChanged, which builds BarChartSource with GetBarChartSourceFromChartSource, scaled by
 * the current BarHeight. It then reselects the item at SelectedIndex if that index still exists,
 * or else the last item. A null or empty source shows the not-found grid instead. Taps reach
 * SetSelectedItem through SelectCommand, which shares the same Footer, SelectedIndex and
 * IsSelected flags.
 */
using System;
using System.Linq;
using MvvmHelpers;
using Ixrolia.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomBarChart : ContentView
    {
        /// <summary>
        /// Set to true only after a non-empty source has been built and an item selected; nothing
        /// here sets it back to false.
        /// </summary>
        public bool IsInited { get; set; }

        /// <summary>
        /// Created in the constructor; SetSelectedItem overwrites its Header, PrimaryValue and
        /// SecondaryValue on every selection.
        /// </summary>
        public BarChartFooter Footer { get; set; }

        public BarChartSource BarChartSource { get; set; }

        public static readonly BindableProperty ChartSourceProperty =
                BindableProperty.Create(
                    nameof(ChartSource),
                    typeof(ChartSource),
                    typeof(CustomBarChart),
                    default(ChartSource),
                    propertyChanged: ChartSourceChanged);

        public ChartSource ChartSource
        {
            get { return (ChartSource)GetValue(ChartSourceProperty); }
            set { SetValue(ChartSourceProperty, value); }
        }

        /// <summary>
        /// Has no change callback, so changing BarHeight does not rescale existing bars. Heights
        /// use the value in effect when ChartSource is set, and the default of 0 makes every bar
        /// height 0.
        /// </summary>
        public static readonly BindableProperty BarHeightProperty =
                BindableProperty.Create(
                    nameof(BarHeight),
                    typeof(double),
                    typeof(CustomBarChart),
                    default(double));

        public double BarHeight
        {
            get { return (double)GetValue(BarHeightProperty); }
            set { SetValue(BarHeightProperty, value); }
        }

        public static readonly BindableProperty PrimaryFooterTitleProperty =
                   BindableProperty.Create(
                       nameof(PrimaryFooterTitle),
                       typeof(string),
                       typeof(CustomBarChart),
                       default(string));

        public string PrimaryFooterTitle
        {
            get { return (string)GetValue(PrimaryFooterTitleProperty); }
            set { SetValue(PrimaryFooterTitleProperty, value); }
        }

        public static readonly BindableProperty SecondaryFooterTitleProperty =
                   BindableProperty.Create(
                       nameof(SecondaryFooterTitle),
                       typeof(string),
                       typeof(CustomBarChart),
                       default(string));

        public string SecondaryFooterTitle
        {
            get { return (string)GetValue(SecondaryFooterTitleProperty); }
            set { SetValue(SecondaryFooterTitleProperty, value); }
        }

        public static readonly BindableProperty IsLoadingProperty =
                    BindableProperty.Create(
                        nameof(IsLoading),
                        typeof(bool),
                        typeof(CustomBarChart),
                        default(bool));

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }

        public ICommand SelectCommand { get; set; }

        /// <summary>
        /// -1 means nothing is selected yet. It survives a new ChartSource, so the selection is
        /// restored by position, not by item.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        public CustomBarChart()
        {
            Footer = new BarChartFooter();

            // Any parameter that is not a BarChartItem is ignored, as is a tap that arrives before
            // a source with items exists.
            SelectCommand = new CustomCommand(e =>
            {
                var barChartItem = e as BarChartItem;
                if (barChartItem != null && BarChartSource?.Items != null)
                {
                    SetSelectedItem(this, barChartItem);
                }
            });

            // Footer and SelectCommand are plain properties with no change notification, so they
            // are assigned before the XAML is loaded.
            InitializeComponent();
        }

        private static void ChartSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chart = bindable as CustomBarChart;

            if (chart != null)
            {
                var value = newValue as ChartSource;

                if (value != null)
                {
                    chart.BarChartSource = GetBarChartSourceFromChartSource(value, chart.BarHeight);

                    if (chart.BarChartSource.Items.Any())
                    {
                        // Example: with SelectedIndex 5 and only four items, the range check fails
                        // and the last item, index 3, is selected instead.
                        var selectedItem = chart.SelectedIndex != -1 &&
                            chart.BarChartSource.Items.Count > chart.SelectedIndex ?
                            chart.BarChartSource.Items[chart.SelectedIndex] :
                            chart.BarChartSource.Items.LastOrDefault();

                        SetSelectedItem(chart, selectedItem);

                        chart.IsInited = true;
                    }
                    else
                    {
                        chart.SetNotFoundTemplateVisible();
                    }
                }
                else
                {
                    chart.SetNotFoundTemplateVisible();
                }
            }
        }

        public static void SetSelectedItem(CustomBarChart chart, BarChartItem selectedItem)
        {
            // selectedItem must not be null; the caller above passes LastOrDefault only after
            // checking that Items is not empty.
            chart.Footer.Header = selectedItem.Header;
            chart.Footer.PrimaryValue = selectedItem.PrimaryValue;
            chart.Footer.SecondaryValue = selectedItem.SecondaryValue;

            // Clears the previous flag first, so at most one item is marked selected.
            var oldSelectedItem = chart.BarChartSource.Items.FirstOrDefault(x => x.IsSelected);
            if (oldSelectedItem != null) oldSelectedItem.IsSelected = false;

            // Looks the item up by its Index, which equals its list position because the builder
            // assigns Index = i.
            chart.BarChartSource.Items[selectedItem.Index].IsSelected = true;

            chart.SelectedIndex = selectedItem.Index;

            chart.SetChartVisible();

            // Waits 250 ms on a background continuation, then does the scrolling on the main
            // thread. The bar is found by matching its BindingContext to the selected item,
            // falling back to the last bar. ScrollToAsync is not awaited.
            Task.Delay(250).ContinueWith(e =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    View scrollChild =
                        chart.sl_barItems.Children
                        .FirstOrDefault(x => x.BindingContext == selectedItem) ??
                            chart.sl_barItems.Children.LastOrDefault();

                    if (scrollChild != null)
                        chart.sv_barItems.ScrollToAsync(scrollChild, ScrollToPosition.MakeVisible, animated: true);
                });
            });
        }

        public static BarChartSource GetBarChartSourceFromChartSource(ChartSource source, double barHeight)
        {
            var items = new ObservableRangeCollection<BarChartItem>();

            if (source.Series is not null)
            {
                // Any series count other than two leaves items empty, but ChartHeader is still
                // copied.
                if (source.Series.Count == 2)
                {
                    // The maximum spans both series so that paired bars share one scale. An empty
                    // set yields 0, which is replaced by 1 to avoid dividing by zero. Example:
                    // barHeight 200 with values 30 and 60 gives a maximum of 60 and heights of 100
                    // and 200.
                    var maxValue = (double)source.Series.SelectMany(c => c.Items).Select(c => c.Value).DefaultIfEmpty().Max();
                    if (maxValue == 0) maxValue = 1;

                    var firstChartValues = source.Series[0].Items;
                    var secondChartValues = source.Series[1].Items;

                    // The item count comes from the first series only. The second series is
                    // indexed with the same i, so it needs at least that many items.
                    var count = firstChartValues.Count;

                    if (firstChartValues.Any())
                    {
                        items.Clear();

                        for (int i = 0; i < count; i++)
                        {
                            items.Add(new BarChartItem
                            {
                                Index = i,
                                ShortHeader = firstChartValues[i].ShortName,
                                Header = firstChartValues[i].Name,
                                PrimaryValue = firstChartValues[i].TooltipText,
                                SecondaryValue = secondChartValues[i].TooltipText,
                                PrimaryHeight = (barHeight * (double)firstChartValues[i].Value) / maxValue,
                                SecondaryHeight = (barHeight * (double)secondChartValues[i].Value) / maxValue,
                            });
                        }
                    }
                }

                return new BarChartSource
                {
                    ChartHeader = source.ChartTitle,
                    Items = items,
                };
            }
            else
            {
                // With no Series there is no header, and the collection is empty, so the caller
                // shows the not-found grid.
                return new BarChartSource
                {
                    Items = items,
                };
            }
        }

        /// <summary>
        /// Only the not-found grid and the footer are toggled; the bars themselves are left as they
        /// are.
        /// </summary>
        public void SetNotFoundTemplateVisible()
        {
            gr_notFound.IsVisible = true;
            gr_footer.IsVisible = false;
        }

        public void SetChartVisible()
        {
            gr_notFound.IsVisible = false;
            gr_footer.IsVisible = true;
        }
    }
}
