/*
 * Backs the detail page of one help request, loaded by its external id. The loaded HelpDetail
 * decides which actions apply: another user's waiting request can be reported, and the user's own
 * waiting request can be removed or updated. The user's own unpublished request can be
 * republished. Report and remove first fetch their reasons from IHelpService and open a popup
 * whose command posts the choice. A successful remove or republish calls Changed, which reloads
 * the detail and sends refresh events to the site board and my board.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Modules.BoardMessage;
using Ixrolia.Modules.BoardMessage.Models;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Help
{
    /// <summary>
    /// A help request: another user's active request can be reported (or messaged); the user's own
    /// can be removed from the board with a reason, republished and updated.
    /// </summary>
    public class HelpDetailPageViewModel : BaseViewModel
    {
        private readonly IHelpService _helpService;
        private readonly string _externalId;
        private HelpDetailDto _helpDetail;

        public HelpDetailDto HelpDetail
        {
            get => _helpDetail;
            set
            {
                // Setting the detail raises change for the four flags derived from it, so bound
                // buttons follow every load and reload.
                SetProperty(ref _helpDetail, value);
                OnPropertyChanged(nameof(IsAnotherPersonsActiveHelp));
                OnPropertyChanged(nameof(CanRepublish));
                OnPropertyChanged(nameof(CanRemove));
                OnPropertyChanged(nameof(CanUpdate));
            }
        }

        public bool HasBottomButtonLayout { get; }
        /// <summary>
        /// HelpDetail is null until the first load; the ?. comparison then gives false, and
        /// &amp;&amp; keeps Status from being read.
        /// </summary>
        public bool IsAnotherPersonsActiveHelp => HelpDetail?.IsMine == false && HelpDetail.Status == HelpStatus.WaitingForHelp;
        public bool CanRepublish => HelpDetail?.IsMine == true && HelpDetail.Status == HelpStatus.Unpublished;
        public bool CanRemove => HelpDetail?.IsMine == true && HelpDetail.Status == HelpStatus.WaitingForHelp;
        /// <summary>
        /// Updating is offered exactly when removing is: the user's own request still waiting for
        /// help.
        /// </summary>
        public bool CanUpdate => CanRemove;

        public ICommand ShowReportPopupCommand { get; set; }
        public ICommand RePublishCommand { get; set; }
        public ICommand SendMessageCommand { get; set; }
        public ICommand ShowRemoveReasonPopupCommand { get; set; }
        public ICommand UpdateCommand { get; set; }

        public HelpDetailPageViewModel(string externalId, bool hasBottomButtonLayout, IHelpService helpService)
        {
            _helpService = helpService;
            _externalId = externalId;
            HasBottomButtonLayout = hasBottomButtonLayout;
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, LoadHelp);
        }

        protected override void InitCommands()
        {
            ShowReportPopupCommand = new CustomCommand(async () => await LoadPartialData(true, ShowReportPopup));
            RePublishCommand = new CustomCommand(async () => await LoadPartialData(true, RePublish));
            ShowRemoveReasonPopupCommand = new CustomCommand(async () => await LoadPartialData(true, ShowRemoveReasonPopup));
            // Opens the message channel for this request's external id as a Help channel, under
            // the busy state.
            SendMessageCommand = new CustomCommand(async () => await LoadPartialData(true, () => BoardMessagePageViewModel.OpenChannel(_externalId, ChannelType.Help)));
            // Opens the create page with this request's external id, without the LoadPartialData
            // wrapper the other commands use.
            UpdateCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new HelpCreatePage(_externalId)));
        }

        private async Task LoadHelp()
        {
            var result = await _helpService.GetHelp(_externalId);
            await ControlServiceResult(result, true);
            if (result.Success)
                HelpDetail = result.Data;
        }

        private async Task ShowReportPopup()
        {
            // The reasons are fetched again every time the report popup opens.
            var reasons = await _helpService.GetReportReasons();
            await ControlServiceResult(reasons, true);
            if (!reasons.Success)
                return;

            // The popup's command receives the ReportReasonPostDto the popup builds and sends it
            // under its own busy state; success shows a thank-you popup.
            await DialogManager.ShowCustomInformationPopup(new ReportReasonPopup(reasons.Data, new CustomCommand(async post => await LoadPartialData(true, async () =>
            {
                var result = await _helpService.ReportHelp(_externalId, (ReportReasonPostDto)post);
                await ControlServiceResult(result, true);
                if (result.Success)
                    await DialogManager.ShowInformationPopup(DialogType.Success, AppResources.FeedbackUnderReview, AppResources.ThankYou);
            }))));
        }

        private async Task ShowRemoveReasonPopup()
        {
            var reasons = await _helpService.GetHelpRemoveReasons();
            await ControlServiceResult(reasons, true);
            if (!reasons.Success)
                return;

            // Declared null first so that the command's lambda can refer to the model built in the
            // same statement; it reads it only when the command runs.
            RemoveReasonPopupPopupModel popup = null;
            popup = new RemoveReasonPopupPopupModel(reasons.Data, new CustomCommand(async () => await LoadPartialData(true, async () =>
            {
                var reason = popup.GetSelectedRemoveReason();
                // With no reason selected, the command returns without a call.
                if (reason == null)
                    return;

                // Only the selected reason's Id is sent, as ReasonType.
                var result = await _helpService.UnPublishHelp(_externalId, new RemoveReasonDto { ReasonType = reason.Id });
                await ControlServiceResult(result, true);
                if (result.Success)
                    await Changed(AppResources.HelpRequestRemoved, 1);
            })));
            await DialogManager.ShowCustomInformationPopup(new RemoveReasonPopup(popup));
        }

        private async Task RePublish()
        {
            var result = await _helpService.PublishHelp(_externalId);
            await ControlServiceResult(result, true);
            if (result.Success)
                await Changed(AppResources.Published, 0);
        }

        /// <summary>
        /// After a change the request is read again and the board's lists follow it; my board shows
        /// where it now is (0 published, 1 archive).
        /// </summary>
        private async Task Changed(string message, int myBoardTabIndex)
        {
            await DialogManager.ShowInformationPopup(DialogType.Success, message);
            // The success popup is awaited before the reload, and the reload before the events, so
            // HelpDetail already holds the new status when the boards refresh.
            await LoadHelp();
            Event.Send(EventType.SiteBoardRefresh);
            Event.Send(EventType.MyBoardRefresh, myBoardTabIndex);
        }
    }
}
