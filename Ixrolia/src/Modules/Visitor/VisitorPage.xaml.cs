/*
 * Code-behind that creates VisitorPageViewModel before loading the XAML that binds to it.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Visitor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitorPage : BaseViewPage
    {
        public VisitorPage()
        {
            InitViewModel<VisitorPageViewModel>();
            InitializeComponent();
        }
    }
}
