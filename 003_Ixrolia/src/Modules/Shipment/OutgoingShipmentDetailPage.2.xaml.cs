using Ixrolia.Core;
using Ixrolia.Core.View;
using Ixrolia.Modules.Home;
using Ixrolia.Modules.Shipment.ListViewModels;

using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingShipmentDetailPage : BaseViewPage
    {
    }
}
