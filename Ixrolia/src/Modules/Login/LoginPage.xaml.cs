/*
 * Code-behind for the sign-in screen; it creates LoginPageViewModel before the compiled XAML is
 * loaded.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BaseViewPage
    {
        public LoginPage()
        {
            InitViewModel<LoginPageViewModel>();
            InitializeComponent();
        }
    }
}
