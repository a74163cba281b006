/*
 * Shows the no-internet page and binds it to itself, so its XAML bindings resolve against the
 * page's own members.
 */
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternetConnectionNotFoundPage : BaseViewPage
    {
        public InternetConnectionNotFoundPage()
        {
            InitializeComponent();
            BindingContext = this;
        }
    }
}
