/*
 * Loads one outgoing shipment by id into an editable DTO, lets the user save it or go back, and
 * after a successful save resets navigation to a fresh shipments list. The constructor stores the
 * id and service, then Init wires the commands and runs GetOutgoingShipment through LoadInitData.
 * SaveCommand runs UpdateOutgoingShipment through the same wrapper. OutgoingShipment is the state
 * shared by loading and saving.
 */
using Ixrolia.Core.ViewModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.Modules.Shipment
{
    public class OutgoingShipmentUpdateViewModel : BaseViewModel
    {
        private OutgoingShipmentUpdateDto _outgoingShipment;
        
        private readonly IShipmentService Service;
        private string ShipmentId { get; }

        public OutgoingShipmentUpdateDto OutgoingShipment
        {
            get { return _outgoingShipment; }
            set { SetProperty(ref _outgoingShipment, value); }
        }

        public ICommand SaveCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public OutgoingShipmentUpdateViewModel(string shipmentId, IShipmentService service)
        {
            Service = service;
            ShipmentId = shipmentId;
            Init();
        }


        /// <summary>
        /// Called from the constructor, so loading starts during construction and the constructor
        /// returns before the data arrives; until then OutgoingShipment is null, which SaveCommand
        /// checks for.
        /// </summary>
        public override async void Init()
        {
            InitCommands();
            await LoadInitData(true, GetOutgoingShipment);
        }

        protected override void InitCommands()
        {
            base.InitCommands();

            SaveCommand = new CustomCommand(async () =>
            {
                if (OutgoingShipment == null)
                    return;

                // FillPostValues runs before IsValid, so validation sees the values it prepares;
                // an invalid DTO returns without calling the service.
                OutgoingShipment.FillPostValues();

                if (!OutgoingShipment.IsValid())
                    return;

                await LoadInitData(true, UpdateOutgoingShipment);
            });

            CancelCommand = new CustomCommand(() =>
            {
                Utility.NavigationManager.GoBack();
            });
        }

        public async Task GetOutgoingShipment()
        {
            var result = await Service.GetOutgoingShipment(ShipmentId);

            await ControlServiceResult(result, true);

            if (result.Success && result.Data != null)
            {
                // Copies the fetched fields into a new DTO; an empty or null manager description
                // becomes "-".
                OutgoingShipment = new OutgoingShipmentUpdateDto()
                {
                    ExternalId = result.Data.ExternalId,
                    CompanyName = result.Data.CompanyName,
                    CreateDate = result.Data.CreateDate,
                    Description = result.Data.Description,
                    ManagerDescription = string.IsNullOrEmpty(result.Data.ManagerDescription) ? "-" : result.Data.ManagerDescription,
                    Status = result.Data.Status,
                    TypeName = result.Data.TypeName,
                    ReceiverName = result.Data.ReceiverName,
                    ReceiverPhoneNumber = result.Data.ReceiverPhoneNumber,
                    ReceiverAddress = result.Data.ReceiverAddress,
                    TrackingLink = result.Data.TrackingLink,
                    TrackingNumber = result.Data.TrackingNumber
                };

                // Runs after the DTO is built and pairs with FillPostValues at save time.
                OutgoingShipment.FillInternalValues();
                
            }
        }

        public async Task UpdateOutgoingShipment()
        {
            var result = await Service.UpdateOutgoingShipment(OutgoingShipment);

            if(result.Success)
            {
                Page page = Application.Current.MainPage as Ixrolia.CustomControls.CustomTabbedPage;
                Ixrolia.CustomControls.CustomNavigationPage navPage;
                // Navigation happens only when the main page is a CustomTabbedPage whose current
                // tab is a CustomNavigationPage; otherwise only the toast is shown.
                if (page is Ixrolia.CustomControls.CustomTabbedPage && (navPage = ((Ixrolia.CustomControls.CustomTabbedPage)page).CurrentPage as Ixrolia.CustomControls.CustomNavigationPage) != null)
                {
                    await navPage.Navigation.PushAsync(new ShipmentsPage(true));
                    // Indices are removed from high to low so earlier ones don't shift: a stack
                    // [root, A, B, C, Shipments] becomes [root, Shipments]. This needs at least
                    // five pages after the push.
                    navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[3]);
                    navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[2]);
                    navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                }

                Utility.DialogManager.ShowToast(Ixrolia.Globalization.AppResources.PostUpdatedSuccessfully, TimeSpan.FromSeconds(3), CustomControls.ToastType.Success);
            }
            else
            {
                // On failure the service message is shown and navigation is left unchanged.
                await Utility.DialogManager.ShowInformationPopup(Utility.DialogType.Error, result.Message, null);
            }
        }
    }
}
