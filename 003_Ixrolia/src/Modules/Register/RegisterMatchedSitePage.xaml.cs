using Autofac;
using Ixrolia.Core.Modules;
using Ixrolia.Core.View;
using Ixrolia.Modules.Home;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        public RegisterMatchedSitePage(bool showSettingsIcon)
        {
            // The TypedParameter lets Autofac pass the flag to the view model's bool constructor
            // argument; it comes before InitializeComponent so bindings find a context.
            InitViewModel<RegisterMatchedSitePageViewModel>(new TypedParameter(typeof(bool), showSettingsIcon));
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, refreshing the toolbar; the type check skips it when no
            // such view model is bound.
            if (BindingContext is RegisterMatchedSitePageViewModel vm) vm.SetToolbarItem();
        }
    }
}
