/*
 * Hosts the shipments page, whose view model is created through InitViewModel with a boolean
 * marking a second-tab page, and refreshes its toolbar item on each appearance.
 */
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using PanCardView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShipmentsPage : Core.View.BaseViewPage
    {
        public ShipmentsPage()
        {
            InitViewModel<ShipmentsPageViewModel>(new TypedParameter(typeof(bool), false));

            InitializeComponent();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, so this one runs
        /// only when the flag is passed explicitly.
        /// </summary>
        public ShipmentsPage(bool isSecondTab = false)
        {
            InitViewModel<ShipmentsPageViewModel>(new TypedParameter(typeof(bool), isSecondTab));

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The toolbar is set only when the binding context is a ShipmentsPageViewModel.
            if (BindingContext is ShipmentsPageViewModel viewModel)
            {
                viewModel.SetToolbarItem();
            }
        }
    }
}
