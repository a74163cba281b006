/*
 * Represents a selectable language; only the culture code and selection flag are serialized, and a
 * CultureInfo is built from the code.
 */
using System.Globalization;
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Entities {
	public class LanguageDto : BindableBase, ISelectable {
		private string _cultureCode;
		private bool _isSelected;

		public string CultureCode {
			get => _cultureCode;
			set => this.SetProperty(ref _cultureCode, value);
		}

		public bool IsSelected {
			get => _isSelected;
			set => this.SetProperty(ref _isSelected, value);
		}

		[JsonIgnore]
		public int Id { get; set; }

		[JsonIgnore]
		public string Name { get; set; }

		[JsonIgnore]
		public string ExternalCultureCode { get; set; }

		[JsonIgnore]
		public CultureInfo CultureInfo => new CultureInfo(CultureCode, false);
	}
}
