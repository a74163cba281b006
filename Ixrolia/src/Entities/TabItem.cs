/*
 * Holds a tab's index, title, icon and selection, plus a badge count whose display text is capped.
 */
using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;
using Xamarin.Forms;

namespace Ixrolia.Entities {
	public class TabItem : BindableBase, ISelectable {
		private string _title;
		private bool _isSelected;
		private string _iconSource;
		private int _badgeCount;

		public int Index { get; set; }
		public string Title {
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public bool IsSelected {
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}

		public string IconSource {
			get => _iconSource;
			set => SetProperty(ref _iconSource, value);
		}

		public int BadgeCount {
			get => _badgeCount;
			set {
				// BadgeText has no setter, so its change is raised here.
				SetProperty(ref _badgeCount, value);
				OnPropertyChanged(nameof(BadgeText));
			}
		}
		/// <summary>
		/// Counts above 99 show "+99", so 150 reads "+99"; 0 and negatives print as they are.
		/// </summary>
		public string BadgeText => BadgeCount > 99 ? "+99" : BadgeCount.ToString();
	}
}
