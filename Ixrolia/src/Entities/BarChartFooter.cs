/*
 * Holds a bar chart footer's header and two value strings; each setter stores its value through
 * SetProperty from BindableBase.
 */
using Ixrolia.Core.Base;

namespace Ixrolia.Entities {
	public class BarChartFooter : BindableBase {
		private string _header;
		private string _primaryValue;
		private string _secondaryValue;

		public string Header {
			get => _header;
			set => SetProperty(ref _header, value);
		}

		public string PrimaryValue {
			get => _primaryValue;
			set => SetProperty(ref _primaryValue, value);
		}

		public string SecondaryValue {
			get => _secondaryValue;
			set => SetProperty(ref _secondaryValue, value);
		}
	}
}
