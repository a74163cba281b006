/*
 * Creates the advert onboarding page with its AdvertOnboardingPageViewModel, loads the XAML, then
 * raises the bottom grid by 50 units on Android devices made by Xiaomi.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

using Ixrolia.Helper;
using Ixrolia.Utility;
using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Core.Service;

namespace Ixrolia.Modules.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertOnboardingPage : BaseViewPage
    {
        

        public AdvertOnboardingPage()
        {
            InitViewModel<AdvertOnboardingPageViewModel>();
            InitializeComponent();

            // The manufacturer check is an exact, case-sensitive string match.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android && Xamarin.Essentials.DeviceInfo.Manufacturer == "Xiaomi")
            {
                // gr_bottom is created by InitializeComponent, so this must stay after that call.
                gr_bottom.Margin = new Thickness(0, 0, 0, 50);
            }
        }
    }
}
