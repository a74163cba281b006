/*
 * Shows the detail of one incoming shipment. The constructor stores the shipment id and the
 * service, then Init starts the load through LoadInitData. GetShipment asks the service for that
 * id and passes the answer to ControlServiceResult before using it.
 */
using Ixrolia.Core.ViewModel;

namespace Ixrolia.Modules.Shipment
{
    public class IncomingShipmentDetailViewModel : BaseViewModel
    {
        private IncomingShipmentDetailDto _incomingShipment;
        private readonly IShipmentService Service;

        private string ShipmentId { get; set; }

        public IncomingShipmentDetailDto IncomingShipment
        {
            get => _incomingShipment;
            set => SetProperty(ref _incomingShipment, value);
        }

        public IncomingShipmentDetailViewModel(string shipmentId, IShipmentService service)
        {
            Service = service;
            ShipmentId = shipmentId;
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, GetShipment);
        }

        public async System.Threading.Tasks.Task GetShipment()
        {
            var result = await Service.GetIncomingShipment(ShipmentId);
            await ControlServiceResult(result, true);
            // A failed answer leaves IncomingShipment as it was, which is null on the first load.
            if (result.Success)
                IncomingShipment = result.Data;
        }
    }
}
