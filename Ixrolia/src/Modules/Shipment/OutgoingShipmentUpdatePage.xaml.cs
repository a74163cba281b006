/*
 * Xamarin.Forms page for one outgoing shipment, whose view model is resolved through Autofac with
 * the shipment id before the XAML loads.
 */
using Autofac;

using Ixrolia.Core.View;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingShipmentUpdatePage : BaseViewPage
    {
        public OutgoingShipmentUpdatePage(string shipmentId)
        {
            // The TypedParameter hands shipmentId to the view model's constructor argument of type
            // string.
            this.InitViewModel<OutgoingShipmentUpdateViewModel>(new TypedParameter(typeof(string), shipmentId));
            InitializeComponent();
        }
    }
}
