/*
 * Builds the page by setting up its view model, then loading its XAML, and on Android devices from
 * one manufacturer adds a 50-unit bottom margin to the gr_bottom element.
 */
using Ixrolia.Core.View;
using Ixrolia.Globalization;
using Ixrolia.Styles;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoardMessageOnboardingPage : BaseViewPage
    {
        public BoardMessageOnboardingPage()
        {
            InitViewModel<BoardMessageOnboardingPageViewModel>();


            InitializeComponent();

            // This check runs after InitializeComponent because gr_bottom is only set once the
            // XAML is loaded.
            if (Device.RuntimePlatform == Device.Android)
            {
                // The comparison is exact and case-sensitive.
                if (DeviceInfo.Manufacturer == "Xiaomi")
                {
                    gr_bottom.Margin = new Thickness(0, 0, 0,50);
                }
            }
        }
    }
}
