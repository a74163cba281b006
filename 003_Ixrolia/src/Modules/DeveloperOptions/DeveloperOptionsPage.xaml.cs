using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.DeveloperOptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeveloperOptionsPage : BaseViewPage
    {
        public DeveloperOptionsPage()
        {
            // View model is set up before InitializeComponent so XAML bindings can resolve against
            // it.
            InitViewModel<DeveloperOptionsViewModel>();

            InitializeComponent();
        }
    }
}
