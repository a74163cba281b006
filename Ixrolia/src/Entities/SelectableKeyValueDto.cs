/*
 * Pairs an integer id with a text value for pick lists; the selection flag notifies bindings but
 * stays out of JSON.
 */
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;

namespace Ixrolia.Entities {
	public class SelectableKeyValueDto : BindableBase, ISelectable {
		private bool _isSelected;

		public int Id { get; set; }
		public string Value { get; set; }

		[JsonIgnore]
		public bool IsSelected {
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}
	}
}
