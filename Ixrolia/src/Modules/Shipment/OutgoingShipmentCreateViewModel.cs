/*
 * View model for a form that creates an outgoing shipment. The constructor calls Init, which
 * builds the commands, starts a new DTO with a fresh GUID external id and the current time, then
 * loads shipment types and companies through LoadInitData. Picking a type or company copies its Id
 * into the DTO. Saving fills and validates the DTO before sending it. On success it pushes the
 * shipments page, drops the pages beneath it and shows a toast; on failure it shows the service
 * message.
 */
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.Modules.Shipment
{
    public class OutgoingShipmentCreateViewModel : BaseViewModel
    {
        private List<KeyValueDto> _shipmentTypes;
        public List<KeyValueDto> ShipmentTypes { get => _shipmentTypes; set => SetProperty(ref _shipmentTypes, value); }
        private List<ShipmentCompanyDto> _shipmentCompanies;
        public List<ShipmentCompanyDto> ShipmentCompanies { get => _shipmentCompanies; set => SetProperty(ref _shipmentCompanies, value); }

        private KeyValueDto _selectedShipmentType;
        public KeyValueDto SelectedShipmentType
        {
            get => _selectedShipmentType;
            set
            {
                SetProperty(ref _selectedShipmentType, value);
                // A null selection leaves the id already stored in the DTO unchanged.
                if (value != null) OutgoingShipment.InternalTypeId.Value = value.Id;
            }
        }

        private ShipmentCompanyDto _selectedShipmentCompany;
        public ShipmentCompanyDto SelectedShipmentCompany
        {
            get => _selectedShipmentCompany;
            set
            {
                SetProperty(ref _selectedShipmentCompany, value);
                if (value != null) OutgoingShipment.InternalCompanyId.Value = value.Id;
            }
        }

        private OutgoingShipmentCreateDto _outgoingShipment;
        public OutgoingShipmentCreateDto OutgoingShipment { get => _outgoingShipment; set => SetProperty(ref _outgoingShipment, value); }

        private readonly IShipmentService Service;
        public ICommand SaveCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        public OutgoingShipmentCreateViewModel(IShipmentService service)
        {
            Service = service;
            Init();
        }

        /// <summary>
        /// The constructor does not await this, so it returns before the types and companies
        /// arrive.
        /// </summary>
        public override async void Init()
        {
            InitCommands();
            // The DTO must exist before loading, because GetShipmentTypes sets
            // SelectedShipmentType, and that setter writes into OutgoingShipment.
            OutgoingShipment = new OutgoingShipmentCreateDto() { ExternalId = Guid.NewGuid().ToString(), CreateDate = DateTime.Now };
            await LoadInitData(true, GetShipmentTypes, GetShipmentCompanies);
        }

        protected override void InitCommands()
        {
            base.InitCommands();
            SaveCommand = new CustomCommand(async () =>
            {
                // Post values are filled before IsValid runs, so validation sees them. An invalid
                // DTO returns without calling the service.
                OutgoingShipment.FillPostValues();
                if (!OutgoingShipment.IsValid()) return;
                await LoadInitData(true, CreateOutgoingShipment);
            });
            CancelCommand = new CustomCommand(() =>
            {
                NavigationManager.GoBack();
            });
        }

        public async Task GetShipmentTypes()
        {
            ServiceResult<List<KeyValueDto>> result = await Service.GetShipmentTypes();
            await ControlServiceResult(result, true);
            if (result.Success && result.Data != null)
            {
                ShipmentTypes = result.Data;
                // The first type is preselected; an empty list yields null, which the setter
                // ignores. Companies get no preselection, so InternalCompanyId is set only when
                // the user picks one.
                SelectedShipmentType = ShipmentTypes.FirstOrDefault();
            }
        }
        public async Task GetShipmentCompanies()
        {
            ServiceResult<List<ShipmentCompanyDto>> result = await Service.GetShipmentCompanies();
            await ControlServiceResult(result, true);
            if (result.Success && result.Data != null)
                ShipmentCompanies = result.Data;
        }

        public async Task CreateOutgoingShipment()
        {
            ServiceResult<string> result = await Service.CreateOutgoingShipment(OutgoingShipment);
            if (result.Success)
            {
                // Navigation happens only under this page layout; the toast shows either way.
                if (Application.Current.MainPage is CustomTabbedPage page && page.CurrentPage is CustomNavigationPage navPage)
                {
                    await navPage.Navigation.PushAsync(new ShipmentsPage(true));
                    // Index 2 goes first so that index 1 does not shift. For example, with A, B,
                    // C, then the new page D, this removes C and then B, leaving A then D. It
                    // needs at least three pages before the push.
                    navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[2]);
                    navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                }
                DialogManager.ShowToast(AppResources.PostCreatedSuccessfully, TimeSpan.FromSeconds(3), ToastType.Success);
            }
            else if (!result.Success && !string.IsNullOrEmpty(result.Message))
            {
                await DialogManager.ShowInformationPopup(DialogType.Error, result.Message);
            }
        }
    }
}
