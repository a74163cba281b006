/*
 * Compiled-XAML Xamarin.Forms page that passes its integer id to InitViewModel as an Autofac typed
 * int parameter, then loads its XAML.
 */
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Neighborhood
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpDetailPage : BaseViewPage
    {
        public HelpDetailPage(int id)
        {
            // Runs before InitializeComponent, so the view model is already set up when the XAML
            // loads.
            this.InitViewModel<HelpDetailPageViewModel>(new TypedParameter(typeof(int), id));
            InitializeComponent();
        }
    }
}
