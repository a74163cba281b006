using Ixrolia.Core.Features;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Shared.Enums;
using Ixrolia.Shared.Helpers;
using Ixrolia.Styles;
using Ixrolia.Modules.RideSharing.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Shared.Validators;
using Ixrolia.Globalization;
using Ixrolia.Core.Extensions;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Shared.Models;
using Ixrolia.ViewModels;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingCreatePage : BaseViewPage
    {
        public RideSharingCreatePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the row template for the free-advertising notice. Nothing in this file uses it,
        /// so the caller decides where it is applied.
        /// </summary>
        private DataTemplate CreateFreeAdvertisementTemplate()
        {
            // The factory runs once per realized item, so each use gets its own StackLayout and
            // label rather than sharing one view.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();
                // WordWrap lets the notice run over several lines instead of being cut off. The
                // 2-unit top margin offsets it slightly from the content above.
                layout.Children.Add(new Label14
                {
                    Margin = new Thickness(0, 2, 0, 0),
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = AppResources.FreeAdvertisement,
                    VerticalOptions = LayoutOptions.Center
                });
                return layout;
            });
        }
    }
}
