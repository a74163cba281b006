/*
 * Shows one outgoing shipment and offers its actions: edit it, delete it after a confirmation
 * popup, copy its tracking number and open its tracking link. The constructor starts the load
 * before it builds the commands. GetOutgoingShipment fills OutgoingShipment and HasStatusSend for
 * the view. A successful delete pushes a fresh ShipmentsPage on the current tab and removes the
 * two pages below it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.CustomControls;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Application = Xamarin.Forms.Application;
using CustomNavigationPage = Ixrolia.CustomControls.CustomNavigationPage;

namespace Ixrolia.Modules.Shipment
{
    public class OutgoingShipmentDetailViewModel : BaseViewModel
    {
        #region Fields
        private OutgoingShipmentDetailDto _outgoingShipment;
        private bool _hasStatusSend;
        #endregion

        #region Services
        private IShipmentService Service { get; }
        #endregion

        #region Properties
        private string ShipmentId { get; }
        public OutgoingShipmentDetailDto OutgoingShipment { get => _outgoingShipment; set => SetProperty(ref _outgoingShipment, value); }
        public bool HasStatusSend { get => _hasStatusSend; set => SetProperty(ref _hasStatusSend, value); }
        #endregion

        #region Commands
        public ICommand NavigateToUpdateCommand { get; set; }
        public ICommand ShowDeleteCommand { get; set; }
        public ICommand DeleteCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand CopyTrackingCodeCommand { get; set; }
        public ICommand OpenTrackingLinkCommand { get; set; }
        #endregion

        #region Constructors
        public OutgoingShipmentDetailViewModel(string shipmentId,IShipmentService service)
        {
            Service = service;
            ShipmentId = shipmentId;
            Init();
            InitCommands();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Init is async void, so the constructor does not wait for it, and InitCommands runs while
        /// the load may still be pending.
        /// </summary>
        public override async void Init() => await LoadInitData(true, GetOutgoingShipment);

        protected override void InitCommands()
        {
            base.InitCommands();
            NavigateToUpdateCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new OutgoingShipmentUpdatePage(ShipmentId)));
            // CancelCommand and DeleteCommand are read when this command runs, not when it is
            // built, so assigning them on the next lines is still in time.
            ShowDeleteCommand = new CustomCommand(async () => await DialogManager.ShowWarningInformationActionPopup(AppResources.ConfirmDeletionOfShipmentRecord, CancelCommand, DeleteCommand,AppResources.Cancel, AppResources.Delete));
            // Deletion goes through LoadInitData like the first load, with DeleteOutgoingShipment
            // as its work.
            DeleteCommand = new CustomCommand(async () => await LoadInitData(true, DeleteOutgoingShipment));
            CancelCommand = new CustomCommand(async () => await DialogManager.CloseActionPopup(true));
            CopyTrackingCodeCommand = new CustomCommand(async () =>
            {
                // Without a tracking number nothing is copied and no toast is shown.
                if (OutgoingShipment.HasTrackingNumber)
                {
                    await Clipboard.SetTextAsync(OutgoingShipment.TrackingNumber);
                    DialogManager.ShowToast(AppResources.CopiedToPinBoard, TimeSpan.FromSeconds(3), ToastType.Information);
                }
            });
            OpenTrackingLinkCommand = new CustomCommand(async () =>
            {
                if (OutgoingShipment != null && OutgoingShipment.HasTrackingLink && !string.IsNullOrEmpty(OutgoingShipment.TrackingLink) && OutgoingShipment.TrackingLink.StartsWith("https://"))
                {
                    await Launcher.OpenAsync(OutgoingShipment.TrackingLink);
                }
            });
        }

        #region API Methods
        public async Task GetOutgoingShipment()
        {
            var result = await Service.GetOutgoingShipment(ShipmentId);
            await ControlServiceResult(result,true);
            if (result.Success)
            {
                OutgoingShipment = result.Data;
                // HasStatusSend is true for every status except Sent.
                HasStatusSend = OutgoingShipment.Status != ShipmentStatus.Sent;
            }
        }

        public async Task DeleteOutgoingShipment()
        {
            // The confirmation popup is closed before the request, so it is gone whatever the
            // answer is.
            await DialogManager.CloseActionPopup(true);
            var result = await Service.DeleteOutgoingShipment(ShipmentId);
            await ControlServiceResult(result,true);
            if (result.Success)
            {
                // Navigation happens only when the main page is a CustomTabbedPage whose shown tab
                // is a CustomNavigationPage; otherwise only the toast follows.
                if (Application.Current.MainPage is CustomTabbedPage mainPage &&
                    mainPage.CurrentPage is CustomNavigationPage currentPage)
                {
                    await currentPage.Navigation.PushAsync(new ShipmentsPage(true));
                    // Example: a stack of root, list, detail becomes root, list, detail, new list
                    // after the push. Removing index 2 drops the detail, then removing index 1
                    // drops the old list. Removing index 1 first would shift the detail down to
                    // index 1 and leave the new page at index 2.
                    currentPage.Navigation.RemovePage(currentPage.Navigation.NavigationStack[2]);
                    currentPage.Navigation.RemovePage(currentPage.Navigation.NavigationStack[1]);
                }
                DialogManager.ShowToast(AppResources.PostDeletedSuccessfully,TimeSpan.FromSeconds(3), ToastType.Success);
            }
        }
        #endregion
        #endregion


    }
}
