/*
 * A XAML-compiled page whose constructor prepares its outgoing shipment view model, then builds
 * the declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Autofac;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Styles;

namespace Ixrolia.Modules.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingShipmentCreatePage : BaseViewPage
    {
        public OutgoingShipmentCreatePage()
        {
            // Runs before InitializeComponent, so the view model is set up before the XAML
            // elements are created.
            InitViewModel<OutgoingShipmentCreateViewModel>();
            InitializeComponent();
        }
    }
}
