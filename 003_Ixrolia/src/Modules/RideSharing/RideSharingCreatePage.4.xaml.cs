using System.Reactive;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.RideSharing.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RideSharingCreatePage : BaseViewPage
	{
		/// <summary>
		/// Looks in the page's own resources first, then falls back to the application dictionary.
		/// The fallback indexer throws KeyNotFoundException when the key is in neither place.
		/// </summary>
		private object FindStaticResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}

		/// <summary>
		/// Builds one ride-time row. Every binding is relative to the row's BindingContext, which
		/// is expected to be a RideTimeDto.
		/// </summary>
		private View CreateRideTimeItemView()
		{
			var root = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0d
			};
			root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			// The second row is exactly one unit high and holds only the separator line.
			root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

			var selectionLayout = new StackLayout
			{
				Margin = new Thickness(15d),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 10d
			};
			Grid.SetColumn(selectionLayout, 0);

			// Both icons sit in the same cell and bind to IsSelected with opposite sense, so
			// exactly one of them is visible at a time.
			var checkboxGrid = new Grid();

			var checkedIcon = new SvgView();
			checkedIcon.SetValue(SvgView.ImageProperty, "CheckboxChecked.svg");
			checkedIcon.SetValue(SvgView.IsDefaultColorProperty, true);
			checkedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideTimeDto.IsSelected)));
			checkedIcon.SetValue(SvgView.SvgHeightProperty, 20);
			checkedIcon.SetValue(SvgView.SvgWidthProperty, 20);
			checkedIcon.VerticalOptions = LayoutOptions.Center;
			checkboxGrid.Children.Add(checkedIcon);

			var uncheckedIcon = new SvgView();
			uncheckedIcon.SetValue(SvgView.ImageProperty, "CheckboxUnchecked.svg");
			uncheckedIcon.SetValue(SvgView.IsDefaultColorProperty, true);
			uncheckedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideTimeDto.IsSelected),
				converter: (IValueConverter)FindStaticResource("BoolToReverseConverter")));
			uncheckedIcon.SetValue(SvgView.SvgHeightProperty, 20);
			uncheckedIcon.SetValue(SvgView.SvgWidthProperty, 20);
			uncheckedIcon.VerticalOptions = LayoutOptions.Center;
			checkboxGrid.Children.Add(uncheckedIcon);

			selectionLayout.Children.Add(checkboxGrid);

			var titleLabel = new Label14
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(RideTimeDto.Title)));
			selectionLayout.Children.Add(titleLabel);

			root.Children.Add(selectionLayout);

			var applyAllLabel = new Label10Bold
			{
				Padding = new Thickness(30d, 10d, 10d, 10d),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Text = AppResources.ApplyToAll,
				TextColor = (Color)FindStaticResource("PrimaryColor"),
				TextDecorations = TextDecorations.Underline,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetRow(applyAllLabel, 0);
			// Spans both columns of the first row, so it overlaps the title and the time. It is
			// visible only while IsTimeChanged is true.
			Grid.SetColumnSpan(applyAllLabel, 2);
			applyAllLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RideTimeDto.IsTimeChanged)));

			var applyAllTap = new TapGestureRecognizer();
			// ApplyAllCommand lives on the page view model and not on the row, so the binding
			// climbs the ancestors to find a RideSharingCreatePageViewModel context.
			applyAllTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ApplyAllCommand",
				source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RideSharingCreatePageViewModel))));
			// Passes the row's own item, so the command knows which time to apply to every row.
			applyAllTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			applyAllLabel.GestureRecognizers.Add(applyAllTap);
			root.Children.Add(applyAllLabel);

			var timeLayout = new StackLayout
			{
				Margin = new Thickness(0d, 0d, 15d, 0d),
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 5d,
				VerticalOptions = LayoutOptions.Center
			};
			Grid.SetColumn(timeLayout, 1);

			var timeTap = new TapGestureRecognizer();
			// The tap handler is attached to the whole time area, not only to the picker, so
			// tapping the clock icon is caught as well.
			timeTap.Tapped += TapGestureRecognizer_OnTapped;
			timeLayout.GestureRecognizers.Add(timeTap);

			var timePicker = new TransparentTimePicker
			{
				FontAttributes = FontAttributes.Bold,
				FontFamily = (string)FindStaticResource("RegularFont"),
				FontSize = 14d,
				Format = "HH:mm",
				TextColor = (Color)FindStaticResource("PrimaryColor"),
				VerticalOptions = LayoutOptions.Center
			};
			// The picker is bound to InternalTime and shows it in 24-hour form, for example 07:05.
			timePicker.SetBinding(TimePicker.TimeProperty, new Binding(nameof(RideTimeDto.InternalTime)));
			timeLayout.Children.Add(timePicker);

			var clockIcon = new SvgView();
			clockIcon.SetValue(SvgView.ImageProperty, "TicketClock.svg");
			clockIcon.ImageColor = (Color)FindStaticResource("PrimaryColor");
			clockIcon.SetValue(SvgView.SvgHeightProperty, 16);
			clockIcon.SetValue(SvgView.SvgWidthProperty, 16);
			clockIcon.VerticalOptions = LayoutOptions.Center;
			timeLayout.Children.Add(clockIcon);

			root.Children.Add(timeLayout);

			var separator = new BoxView
			{
				HeightRequest = 1d,
				Color = (Color)FindStaticResource("SeparatorColor")
			};
			Grid.SetRow(separator, 1);
			Grid.SetColumnSpan(separator, 2);
			root.Children.Add(separator);

			return root;
		}
	}
}
