// Stand-in for Syncfusion.SfChart.XForms: the chart with its series, axes, legend, colour model and tooltip behaviour, holding what the app's chart templates set; draws nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// The enums here hold only the values the app uses; Syncfusion's hold more, e.g.
    /// LegendPlacement also has Left and Right.
    /// </summary>
    public enum ChartColorPalette { Metro, Custom }

    public enum ChartLegendIcon { SeriesType, Circle }

    public enum AxisLabelsIntersectAction { None, Hide }

    public enum LegendPlacement { Top, Bottom }

    public enum ChartOrientation { Horizontal, Vertical }

    public enum ChartLegendOverflowMode { None, Wrap, Scroll }

    public class SfChart : View
    {
        public ChartSeriesCollection Series { get; set; } = new ChartSeriesCollection();
        public ChartBehaviorCollection ChartBehaviors { get; } = new ChartBehaviorCollection();
        public ChartColorModel ColorModel { get; set; }
        public ChartAxis PrimaryAxis { get; set; }
        public ChartAxis SecondaryAxis { get; set; }
        public ChartLegend Legend { get; set; }
    }

    /// <summary>
    /// One series: its points are the ItemsSource items, X and Y read from the properties the binding paths name.
    /// </summary>
    public abstract class ChartSeries
    {
        /// <summary>
        /// These are plain properties here, so a XAML binding cannot target them; in Syncfusion's
        /// chart, series properties such as ItemsSource are bindable.
        /// </summary>
        public object ItemsSource { get; set; }
        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
        public string Label { get; set; }
        public bool EnableAnimation { get; set; }
        public bool ListenPropertyChange { get; set; }
        public bool EnableTooltip { get; set; }
        public DataTemplate TooltipTemplate { get; set; }
        public ChartLegendIcon LegendIcon { get; set; }
        public double StrokeWidth { get; set; }
    }

    /// <summary>
    /// Series of one GroupingLabel stack onto each other.
    /// </summary>
    public abstract class StackingSeriesBase : ChartSeries
    {
        public string GroupingLabel { get; set; }
    }

    public class StackingAreaSeries : StackingSeriesBase { }

    public class StackingColumnSeries : StackingSeriesBase { }

    public class PieSeries : ChartSeries { }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries> { }

    public class ChartColorCollection : List<Color> { }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
        public List<Color> CustomBrushes { get; set; }
    }

    public abstract class ChartBehavior { }

    public class ChartTooltipBehavior : ChartBehavior
    {
        public Color BorderColor { get; set; }
    }

    public class ChartBehaviorCollection : ObservableCollection<ChartBehavior> { }

    public abstract class ChartAxis
    {
        public double PlotOffset { get; set; }
    }

    public class CategoryAxis : ChartAxis
    {
        public AxisLabelsIntersectAction LabelsIntersectAction { get; set; }
    }

    public class NumericalAxis : ChartAxis { }

    public class ChartLegend
    {
        public LegendPlacement DockPosition { get; set; }
        public double IconHeight { get; set; }
        public double IconWidth { get; set; }
        public Thickness ItemMargin { get; set; }
        public ChartOrientation Orientation { get; set; }
        public ChartLegendOverflowMode OverflowMode { get; set; }
        public bool ToggleSeriesVisibility { get; set; }
        public ChartLegendLabelStyle LabelStyle { get; set; }
    }

    public class ChartLegendLabelStyle
    {
        public double FontSize { get; set; }
        public Color TextColor { get; set; }
    }
}
