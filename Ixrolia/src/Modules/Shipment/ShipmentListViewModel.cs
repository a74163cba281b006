/*
 * Backs one list of shipments, incoming or outgoing as fixed at construction, loading them from
 * IShipmentService and opening the matching detail page on tap. The constructor stores the
 * direction and service, picks the empty-state texts, creates the commands and then starts the
 * first load. Each load replaces the whole collection instead of appending to it.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using MvvmHelpers;

namespace Ixrolia.Modules.Shipment
{
    /// <summary>
    /// One tab of ShipmentsPage: the incoming or the outgoing parcels; a tap opens the parcel's
    /// detail.
    /// </summary>
    public class ShipmentListViewModel : BaseViewModel
    {
        private readonly bool IsOutgoing;
        private readonly IShipmentService Service;

        public ObservableRangeCollection<ShipmentDto> Shipments { get; } = new ObservableRangeCollection<ShipmentDto>();

        public string NotFoundTitleText { get; }
        public string NotFoundDetailText { get; }
        public string NotFoundButtonText { get; }
        public string NotFoundSvgName { get; } = "NotFound.ShipmentNotFound.svg";

        public ICommand RefreshCommand { get; set; }
        public ICommand DetailCommand { get; set; }

        public ShipmentListViewModel(bool isOutgoing, IShipmentService service)
        {
            IsOutgoing = isOutgoing;
            Service = service;
            NotFoundTitleText = isOutgoing ? AppResources.NoOutgoingShipments : AppResources.NoInboundShipment;
            // Only the outgoing tab offers to register a parcel (the page's NewShipmentCommand).
            NotFoundButtonText = isOutgoing ? AppResources.Add : null;
            // InitCommands runs before Init, so RefreshCommand and DetailCommand already exist
            // when the first load begins.
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, GetShipments);
        }

        protected override void InitCommands()
        {
            // The refresh passes a GetShipments task that has already started, while Init hands
            // over the method itself; both end in the same load.
            RefreshCommand = new CustomCommand(async () => await LoadRefreshData(false, GetShipments()));
            DetailCommand = new CustomCommand(async e =>
            {
                // A parameter that isn't a ShipmentDto, including null, is ignored and nothing is
                // opened.
                if (e is ShipmentDto shipment)
                    await NavigationManager.NavigateTo(IsOutgoing
                        ? new OutgoingShipmentDetailPage(shipment.ExternalId)
                        : new IncomingShipmentDetailPage(shipment.ExternalId));
            });
        }

        public async Task GetShipments()
        {
            // Always asks for the first TakeCount items, with skip left at its default of 0, so
            // this list has no paging.
            var result = IsOutgoing
                ? await Service.GetOutgoingShipments(TakeCount)
                : await Service.GetIncomingShipments(TakeCount);
            await ControlServiceResult(result, true);
            // On failure the current rows stay. On success a null Data is replaced by an empty
            // list, so the list is cleared rather than ReplaceRange receiving null.
            if (result.Success)
                Shipments.ReplaceRange(result.Data ?? new System.Collections.Generic.List<ShipmentDto>());
        }
    }
}
