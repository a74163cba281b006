using Ixrolia.Modules.RideSharing.Models;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingCreatePage : Core.View.BaseViewPage {
        /// <summary>
        /// Builds the row template for the location list; each row shows one location's Value as
        /// plain text and carries no other controls.
        /// </summary>
        private static DataTemplate CreateLocationItemTemplate() {
            return new DataTemplate(() => {
                var label = new CustomControls.Label14 {
                    Margin = new Thickness(20, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The binding path must match the LocationDto property name, so nameof keeps it in
                // step if that property is renamed.
                label.SetBinding(Label.TextProperty, nameof(LocationDto.Value));
                label.VerticalOptions = LayoutOptions.Center;

                var layout = new StackLayout();
                layout.Children.Add(label);

                // The ListView wants a Cell, so the layout is placed inside a ViewCell rather than
                // returned directly.
                return new ViewCell { View = layout };
            });
        }
    }
}
