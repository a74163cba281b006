/*
 * Shows an outgoing shipment's detail page, whose view model is built from the given shipment id.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingShipmentDetailPage : BaseViewPage
    {
        public OutgoingShipmentDetailPage(string shipmentId)
        {
            // Autofac passes the id to whichever view-model constructor parameter has type string.
            InitViewModel<OutgoingShipmentDetailViewModel>(new TypedParameter(typeof(string), shipmentId));
            InitializeComponent();
        }
    }
}
