using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities.Models;
using Ixrolia.Models;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.RideSharing.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    public partial class RideSharingDetailPage : BaseViewPage
    {
        /// <summary>
        /// Builds the item template for one ride condition: a padded row with the title on the left
        /// and the bold value on the right, then a one-unit separator line underneath.
        /// </summary>
        private DataTemplate CreateRideConditionTemplate()
        {
            // The factory runs once per created item, so every row gets its own controls and
            // bindings.
            return new DataTemplate(() =>
            {
                // Spacing zero keeps the separator flush against the row's margin.
                var container = new StackLayout
                {
                    Spacing = 0
                };

                var row = new StackLayout
                {
                    Margin = new Thickness(20),
                    Orientation = StackOrientation.Horizontal
                };

                var titleLabel = new Label14
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = FindColorResource("LightTextColor"),
                    VerticalOptions = LayoutOptions.Center
                };
                // Both labels bind by path against the item's binding context, which is expected
                // to be a RideConditionDto.
                titleLabel.SetBinding(Label.TextProperty, nameof(RideConditionDto.Title));
                row.Children.Add(titleLabel);

                var valueLabel = new Label14Bold
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                valueLabel.SetBinding(Label.TextProperty, nameof(RideConditionDto.Value));
                row.Children.Add(valueLabel);

                container.Children.Add(row);

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    Color = FindColorResource("SeparatorColor")
                };
                container.Children.Add(separator);

                return container;
            });
        }

        /// <summary>
        /// Page resources win over application resources. A missing key, or a value that is not a
        /// Color, throws here.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }
    }
}
