/*
 * Loads one request by its id through ITicketService when constructed and drives the commands that
 * open an attachment, confirm and cancel the request, and open its message thread. The constructor
 * runs InitCommands before Init, so the commands exist before the first load starts. Cancelling
 * takes two steps: ShowDeletePopupCommand shows a confirmation popup whose right button runs the
 * private DeleteCommand, which closes the popup and deletes through LoadPartialData. Each service
 * result goes through ControlServiceResult, and state changes only when the call succeeds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Ticket.Models;
using Ixrolia.Utility;
using Xamarin.Essentials;

namespace Ixrolia.Modules.Ticket
{
    /// <summary>
    /// One request: its fields, photos and attachments, cancelling it while it can be, and the way
    /// to its messages with the management.
    /// </summary>
    public class TicketDetailPageViewModel : BaseViewModel
    {
        private TicketDetailDto _ticket;
        public TicketDetailDto Ticket
        {
            get => _ticket;
            set
            {
                SetProperty(ref _ticket, value);
                // HasImages is computed from Ticket, so its change is raised here for bindings to
                // read it again; it is raised even when SetProperty saw the same value.
                OnPropertyChanged(nameof(HasImages));
            }
        }

        private bool _isAttachmentDownloading;
        public bool IsAttachmentDownloading
        {
            get => _isAttachmentDownloading;
            set => SetProperty(ref _isAttachmentDownloading, value);
        }

        /// <summary>
        /// The department and the section are only kept by Velledor sites.
        /// </summary>
        public bool IsVelledor => LoginProvider.GetCurrentSite()?.Application == ApplicationType.Velledor;

        /// <summary>
        /// The block below the fields holds both the photos and the attachments.
        /// </summary>
        public bool HasImages => Ticket?.ImagesUrl?.Any() == true || Ticket?.HasAttachments == true;

        public ICommand AttachmentCommand { get; set; }
        public ICommand ShowDeletePopupCommand { get; set; }
        public ICommand ManagerChatCommand { get; set; }
        private ICommand DeleteCommand { get; set; }

        private readonly string TicketId;
        private readonly ITicketService Service;

        public TicketDetailPageViewModel(string ticketId, ITicketService service)
        {
            TicketId = ticketId;
            Service = service;
            InitCommands();
            Init();
        }

        /// <summary>
        /// Init is async void, so the constructor returns before the ticket arrives and Ticket
        /// stays null until then; HasImages copes with that through its null-conditional chain.
        /// </summary>
        public override async void Init() => await LoadInitData(true, GetTicket);

        protected override void InitCommands()
        {
            AttachmentCommand = new CustomCommand(async e =>
            {
                // The parameter must be an AttachmentDto with a non-empty Url; anything else, null
                // included, is ignored.
                if (!(e is AttachmentDto attachment) || string.IsNullOrEmpty(attachment.Url))
                    return;
                IsAttachmentDownloading = true;
                try
                {
                    await Launcher.OpenAsync(attachment.Url);
                }
                finally
                {
                    // The finally resets the flag even if opening the link throws, so it is true
                    // only while OpenAsync is awaited.
                    IsAttachmentDownloading = false;
                }
            });

            ShowDeletePopupCommand = new CustomCommand(async () =>
            {
                AnalyticsHelper.TrackAppEvent(EventCategory.TicketDetailCancel);
                // DeleteCommand is read when this lambda runs, not when it is built, so it is
                // already set although it is assigned below.
                await DialogManager.ShowWarningInformationActionPopup(AppResources.Sure, rightButtonClickCommand: DeleteCommand);
            });

            DeleteCommand = new CustomCommand(async () => await LoadPartialData(true, DeleteTicket));

            ManagerChatCommand = new CustomCommand(async () =>
            {
                AnalyticsHelper.TrackAppEvent(EventCategory.TicketDetailChat);
                // The messages page gets the TicketId string, not the loaded Ticket, so it can
                // open before the detail has loaded.
                await NavigationManager.NavigateTo(new TicketMessagesPage(TicketId));
            });
        }

        public async Task GetTicket()
        {
            var result = await Service.GetTicket(TicketId);
            await ControlServiceResult(result, true);
            // On failure Ticket keeps its previous value, which is null on the first load.
            if (result.Success)
                Ticket = result.Data;
        }

        /// <summary>
        /// A cancelled request is gone: the page closes and the list it came from shows the toast.
        /// </summary>
        public async Task DeleteTicket()
        {
            // The popup is closed before the request is sent, so it is gone whether or not the
            // delete succeeds.
            await DialogManager.CloseActionPopup(true);
            var result = await Service.DeleteTicket(TicketId);
            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // GoBack is not awaited, so the toast call runs straight after navigation starts.
                NavigationManager.GoBack();
                DialogManager.ShowToast(AppResources.PostDeletedSuccessfully, TimeSpan.FromSeconds(3), ToastType.Success);
            }
        }
    }
}
