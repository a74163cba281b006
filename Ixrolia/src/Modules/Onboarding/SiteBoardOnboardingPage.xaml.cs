/*
 * Sets up the page's view model and compiled XAML, then raises one bottom grid on Android devices
 * from a single manufacturer.
 */
namespace Ixrolia.Modules.Onboarding {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SiteBoardOnboardingPage : global::Ixrolia.Core.View.BaseViewPage {
        
        public SiteBoardOnboardingPage() {
            this.InitViewModel<SiteBoardOnboardingPageViewModel>();
            this.InitializeComponent();
            if ((global::Xamarin.Forms.Device.RuntimePlatform == global::Xamarin.Forms.Device.Android)) {
                // The comparison is exact and case-sensitive, so any other spelling leaves the
                // margin unchanged.
                if ((global::Xamarin.Essentials.DeviceInfo.Manufacturer == "Xiaomi")) {
                    // This must follow InitializeComponent, which sets gr_bottom.
                    this.gr_bottom.Margin = new global::Xamarin.Forms.Thickness(0D, 0, 0, 50);
                }
            }
        }
    }
}
