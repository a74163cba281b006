/*
 * Builds in code the visual tree for one list row: a grid holding a text label bound to Value and
 * two radio icons whose visibility follows IsSelected, with a converter looked up by key.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Settings
{
    public partial class ServiceInfoPopup : ContentView
    {
		private sealed partial class ItemTemplateFactory
		{
			internal object LoadDataTemplate()
			{
				// Both columns size to their content, and the right padding of 10 keeps the label
				// off the row's edge.
				var grid = new Xamarin.Forms.Grid
				{
					Padding = new Thickness(0.0, 0.0, 10.0, 0.0),
					ColumnDefinitions =
					{
						new Xamarin.Forms.ColumnDefinition { Width = GridLength.Auto },
						new Xamarin.Forms.ColumnDefinition { Width = GridLength.Auto },
					},
					RowSpacing = 0.0,
				};

				var valueLabel = new Ixrolia.CustomControls.Label14
				{
					VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
				};
				valueLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding("Value"));
				// Column 1 places the text to the right of the icons.
				Xamarin.Forms.Grid.SetColumn(valueLabel, 1);
				grid.Children.Add(valueLabel);

				var checkedIcon = new Ixrolia.CustomControls.SvgView
				{
					Image = "RadioChecked.svg",
					IsDefaultColor = true,
					SvgHeight = 20,
					SvgWidth = 20,
					VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
				};
				checkedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));
				// No column is set, so this icon and the next both sit in column 0 and overlap;
				// their bindings decide which one shows.
				grid.Children.Add(checkedIcon);

				var uncheckedIcon = new Ixrolia.CustomControls.SvgView
				{
					Image = "RadioUnchecked.svg",
					IsDefaultColor = true,
					SvgHeight = 20,
					SvgWidth = 20,
					VerticalOptions = Xamarin.Forms.LayoutOptions.Center,
				};
				// The key is resolved while the template is built, so a missing resource throws
				// here rather than when binding.
				var reverseConverter = (IValueConverter)FindResource("BoolToReverseConverter");
				uncheckedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", converter: reverseConverter));
				grid.Children.Add(uncheckedIcon);

				return grid;
			}

			private object FindResource(string key)
			{
				// Parent elements are searched in enumeration order, the first holding the key
				// wins, and application resources are only the fallback.
				if (parentValues != null)
				{
					foreach (var parent in parentValues)
					{
						if (parent is VisualElement element
							&& element.Resources != null
							&& element.Resources.TryGetValue(key, out var value))
						{
							return value;
						}
					}
				}

				if (Application.Current != null
					&& Application.Current.Resources != null
					&& Application.Current.Resources.TryGetValue(key, out var applicationValue))
				{
					return applicationValue;
				}

				// Reached only when neither scope holds the key.
				throw new XamlParseException($"StaticResource not found for key {key}");
			}
		}
	}
}
