/*
 * Builds this settings page's view model from the given User, then loads the page's compiled XAML
 * layout.
 */
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeFullNamePage : BaseViewPage
    {
        public ChangeFullNamePage(User user)
        {
            // The User is handed to the view model's constructor as an Autofac typed parameter,
            // before InitializeComponent runs.
            InitViewModel<ChangeFullNamePageViewModel>(new Autofac.TypedParameter(typeof(User), user));
            InitializeComponent();
        }
    }
}
