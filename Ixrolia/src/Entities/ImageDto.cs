/*
 * Describes an image by its ids, URL and stored size, and scales that size to a display width for
 * layout. Only the plain data is serialized; the display, media and selection members are left out
 * of JSON.
 */
using System;
using Newtonsoft.Json;
using Ixrolia.Core.Base;
using Ixrolia.Core.Interfaces;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Ixrolia.Entities {
	public class ImageDto : BindableBase, ISelectable {
		/// <summary>
		/// Starts at the device width minus 40, read when the object is built.
		/// </summary>
		private double _displayWidth = App.DeviceWidth - 40;
		private bool _isSelected;

		public string ExternalId { get; set; }
		public string Key { get; set; }
		public string Guid { get; set; }
		public string Url { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }

		[JsonIgnore]
		public double DisplayWidth {
			get => _displayWidth;
			set {
				SetProperty(ref _displayWidth, value);
				OnPropertyChanged(nameof(Ratio));
				OnPropertyChanged(nameof(DisplayHeight));
			}
		}

		[JsonIgnore]
		public double Ratio => Math.Abs(Width) < 1 ? 0 : DisplayWidth / Width;

		[JsonIgnore]
		public double DisplayHeight => Math.Abs(Height) < 1 ? 0 : Height * Ratio;

		[JsonIgnore]
		public ImageSource ImageSource => string.IsNullOrEmpty(Url) || !Uri.IsWellFormedUriString(Url, UriKind.Absolute)
			? ImageSource.FromFile(Url) : ImageSource.FromUri(new Uri(Url));

		[JsonIgnore]
		public MediaFile MediaFile { get; set; }

		/// <summary>
		/// For multiselection.
		/// </summary>
		[JsonIgnore]
		public bool IsSelected {
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}
	}
}
