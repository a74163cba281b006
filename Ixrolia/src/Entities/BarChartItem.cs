/*
 * Describes one bar of a bar chart: its labels, two values and two bar heights, plus a selection
 * flag that drives a bold header and a gray background.
 */
using Ixrolia.Core.Base;
using Xamarin.Forms;

namespace Ixrolia.Entities {
	public class BarChartItem : BindableBase {
		private bool _isSelected;

		public int Index { get; set; }
		public string ShortHeader { get; set; }
		public string Header { get; set; }
		public string PrimaryValue { get; set; }
		public string SecondaryValue { get; set; }
		public double PrimaryHeight { get; set; }
		public double SecondaryHeight { get; set; }

		public bool IsSelected {
			get => _isSelected;
			set {
				SetProperty(ref _isSelected, value);
				// The two derived properties below have no setters, so their change is raised here
				// whenever selection is set.
				OnPropertyChanged(nameof(HeaderFontAttributes));
				OnPropertyChanged(nameof(BackgroundColor));
			}
		}

		public FontAttributes HeaderFontAttributes => IsSelected ? FontAttributes.Bold : FontAttributes.None;
		public Color BackgroundColor => IsSelected ? IxroliaColors.LightGray : Color.White;
	}
}
