/*
 * Page whose constructor runs the base page's setup for FacilitiesPageViewModel, then builds its
 * XAML-compiled layout.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Reservation
{

	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FacilitiesPage : BaseViewPage
    {
        public FacilitiesPage()
        {
            InitViewModel<FacilitiesPageViewModel>();
            // Generated from the XAML file; builds the page's controls.
            InitializeComponent();
        }
    }
}
