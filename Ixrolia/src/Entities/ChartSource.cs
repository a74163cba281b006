/*
 * Chart data objects for binding: ChartSource holds series of ChartItem, each holding a list of
 * ChartValue, and BarChartSource holds BarChartItem entries. The only logic is in computed
 * properties that derive a color and split tooltip text.
 */
using Ixrolia.Core.Base;
using System.Collections.Generic;

namespace Ixrolia.Entities
{
    public class BarChartSource : BindableBase
    {
        public string ChartHeader { get; set; }
        public MvvmHelpers.ObservableRangeCollection<BarChartItem> Items { get; set; }  
    }

    public class ChartItem : BindableBase
    {
        public List<ChartValue> Items { get; set; }
        public string ColorHex { get; set; }
        public string LabelName { get; set; }
        /// <summary>
        /// A null or empty ColorHex gives blue; otherwise Color.FromHex parses the text, so
        /// "#FF0000" gives red.
        /// </summary>
        public Xamarin.Forms.Color Color => string.IsNullOrEmpty(ColorHex) ? Xamarin.Forms.Color.Blue : Xamarin.Forms.Color.FromHex(ColorHex);
    }

    public class ChartSource : BindableBase
    {
        public List<ChartItem> Series { get; set; }
        public List<ChartItem> ArrangeSeries { get; set; }
        public string ChartTitle { get; set; }
        public string XAxisTitle { get; set; }
        public string YAxisTitle { get; set; }
        public int CurrentMonthFilter { get; set; }
    }

    public class ChartValue : BindableBase
    {
        public string Name { get; set; }
        public decimal Value { get; set; }
        public string TooltipText { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// SubTitle and Amount split TooltipText at the colon: "Rent: 120" gives SubTitle "Rent"
        /// and Amount "120", while text without a colon gives the whole text and an empty Amount.
        /// </summary>
        public string SubTitle => (TooltipText != null && TooltipText.Contains(":")) ? TooltipText.Split(':')[0].Trim() : TooltipText;
        public string Amount => (TooltipText != null && TooltipText.Contains(":")) ? TooltipText.Split(':')[1].Trim() : string.Empty;
        public decimal TotalAmount { get; set; }
        public string Percentage { get; set; }
        public decimal PercentageValue { get; set; }
    }
}
