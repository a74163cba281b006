/*
 * Xamarin.Forms page that loads its compiled XAML, binds a new RegisterMatchedSiteViewModel, and
 * logs a screen view to analytics whenever it appears.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSite : BaseViewPage
    {
        public RegisterMatchedSite()
        {
            InitializeComponent();

            BindingContext = new RegisterMatchedSiteViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so coming back to this page logs another view.
            AnalyticsService.TrackScreen("Sayfa Eşleşen Siteler");
        }
    }
}
