/*
 * Drives the ride detail page in one of two modes, chosen by the constructor. Given a
 * RideSharingDto, it previews a ride that is not yet saved. Given an id, it loads the ride through
 * IRideSharingService in Init. Each action command runs its work through LoadPartialData, and each
 * service result passes through ControlServiceResult before it is used. The RideSharing setter
 * re-raises the derived flags, so a reload after remove or republish also changes which buttons
 * the page shows.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Modules.BoardMessage;
using Ixrolia.Modules.BoardMessage.Models;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.RideSharing.ViewModels
{
    /// <summary>
    /// A ride before it is published (the form's RideSharingDto: Publish creates or updates it), or
    /// a ride of the board by id: another user's active ride can be reported (or messaged); the
    /// user's own can be removed from the board with a reason, republished and updated.
    /// </summary>
    public class RideSharingDetailPageViewModel : BaseViewModel
    {
        private readonly IRideSharingService _rideSharingService;
        private readonly IHelpService _helpService;
        /// <summary>
        /// Null when the page is built from a RideSharingDto, which is exactly what makes IsPreview
        /// true. The server calls below pass this value as the ride's id.
        /// </summary>
        private readonly string _id;
        private RideSharingDto _rideSharing;

        public RideSharingDto RideSharing
        {
            get => _rideSharing;
            set
            {
                SetProperty(ref _rideSharing, value);
                // The flags listed here are computed from RideSharing and have no notifications of
                // their own. Without these calls, bindings would keep the button visibility of the
                // previous ride state.
                foreach (var name in new[] { nameof(HasImages), nameof(IsAnotherPersonsActiveRide), nameof(CanRepublish), nameof(CanRemove), nameof(CanUpdate) })
                    OnPropertyChanged(name);
            }
        }

        public bool IsPreview => _id == null;
        public bool IsUpdate { get; }
        public bool HasBottomButtonLayout { get; }
        public string PageTitle => IsPreview ? AppResources.Preview : AppResources.RideSharingDetail;
        public bool HasImages => RideSharing?.Images?.Any() == true;
        /// <summary>
        /// When RideSharing is null, IsMine == false evaluates to false, so no action shows while
        /// the ride is loading. For example, another user's ride with status Current makes this
        /// true, while CanRemove and CanRepublish stay false.
        /// </summary>
        public bool IsAnotherPersonsActiveRide => !IsPreview && RideSharing?.IsMine == false && RideSharing.Status == RideSharingStatus.Current;
        public bool CanRepublish => !IsPreview && RideSharing?.IsMine == true && RideSharing.Status == RideSharingStatus.Unpublished;
        public bool CanRemove => !IsPreview && RideSharing?.IsMine == true && RideSharing.Status == RideSharingStatus.Current;
        /// <summary>
        /// Updating is offered in exactly the same state as removal: the user's own ride while it
        /// is Current.
        /// </summary>
        public bool CanUpdate => CanRemove;

        public ICommand PublishCommand { get; set; }
        public ICommand RePublishCommand { get; set; }
        public ICommand ShowRemoveReasonPopupCommand { get; set; }
        public ICommand ShowReportPopupCommand { get; set; }
        /// <summary>
        /// Messaging the ride's owner comes with the board's messages.
        /// </summary>
        public ICommand SendMessageCommand { get; set; }
        public ICommand UpdateCommand { get; set; }
        public ICommand ImagePreviewCommand { get; set; }

        /// <summary>
        /// The preview path has no Init call because the ride is already in hand, and its bottom
        /// button layout is always on.
        /// </summary>
        public RideSharingDetailPageViewModel(RideSharingDto rideSharing, bool isUpdate, IRideSharingService rideSharingService, IHelpService helpService)
        {
            _rideSharingService = rideSharingService;
            _helpService = helpService;
            RideSharing = rideSharing;
            IsUpdate = isUpdate;
            HasBottomButtonLayout = true;
            InitCommands();
        }

        /// <summary>
        /// Commands are created before Init starts loading, so bindings can find them. Init is
        /// async void, so the constructor returns before the ride arrives.
        /// </summary>
        public RideSharingDetailPageViewModel(string id, bool hasBottomButtonLayout, IRideSharingService rideSharingService, IHelpService helpService)
        {
            _rideSharingService = rideSharingService;
            _helpService = helpService;
            _id = id;
            HasBottomButtonLayout = hasBottomButtonLayout;
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, LoadRideSharing);
        }

        protected override void InitCommands()
        {
            PublishCommand = new CustomCommand(async () => await LoadPartialData(true, Publish));
            RePublishCommand = new CustomCommand(async () => await LoadPartialData(true, RePublish));
            ShowRemoveReasonPopupCommand = new CustomCommand(async () => await LoadPartialData(true, ShowRemoveReasonPopup));
            ShowReportPopupCommand = new CustomCommand(async () => await LoadPartialData(true, ShowReportPopup));
            // Update is the only command that skips the LoadPartialData wrapper; it navigates
            // straight to the create page with the ride id.
            UpdateCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new RideSharingCreatePage(_id)));
            // Opens the board message channel for this ride's id, under the RideSharing channel
            // type.
            SendMessageCommand = new CustomCommand(async () => await LoadPartialData(true, () => BoardMessagePageViewModel.OpenChannel(_id, ChannelType.RideSharing)));
            ImagePreviewCommand = new CustomCommand(image =>
            {
                // The parameter is the tapped item, and anything other than an ImageDto is
                // ignored. The gallery receives all of the ride's images along with the selected
                // one.
                if (image is ImageDto selected)
                    NavigationManager.PushModalToRoot(new GalleryCarousel(RideSharing.Images, selected));
            });
        }

        private async Task LoadRideSharing()
        {
            var result = await _rideSharingService.GetRideSharing(_id);
            // On failure, ControlServiceResult handles the message and RideSharing keeps its
            // previous value.
            await ControlServiceResult(result, true);
            if (result.Success)
                RideSharing = result.Data;
        }

        /// <summary>
        /// A new ride is created; an edited one is updated, naming the photos it keeps.
        /// </summary>
        private async Task Publish()
        {
            // An update addresses the ride by the DTO's ExternalId rather than by _id, because _id
            // is null in this preview mode.
            var result = IsUpdate
                ? await _rideSharingService.UpdateRideSharing(RideSharing.ExternalId, WithCurrentImages(RideSharing.ToPostDto<RideSharingUpdateDto>()))
                : await _rideSharingService.CreateRideSharing(RideSharing.ToPostDto<RideSharingPostDto>());
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            DialogManager.ShowToast(IsUpdate ? AppResources.PostUpdatedSuccessfully : AppResources.PostCreatedSuccessfully, TimeSpan.FromSeconds(3));
            await NavigationManager.NavigateToMyBoard();
        }

        private RideSharingUpdateDto WithCurrentImages(RideSharingUpdateDto rideSharing)
        {
            // Only images with no MediaFile go into CurrentImages, listed by Url. For example,
            // three images of which one has a MediaFile give a list of two URLs.
            rideSharing.CurrentImages = RideSharing.Images.Where(x => x.MediaFile == null).Select(x => x.Url).ToList();
            return rideSharing;
        }

        private async Task ShowReportPopup()
        {
            var reasons = await _helpService.GetReportReasons();
            await ControlServiceResult(reasons, true);
            if (!reasons.Success)
                return;

            // The popup gets the reasons and a command. The command's parameter is cast to
            // ReportReasonPostDto and posted against _id, and a thank-you popup follows on
            // success.
            await DialogManager.ShowCustomInformationPopup(new ReportReasonPopup(reasons.Data, new CustomCommand(async post => await LoadPartialData(true, async () =>
            {
                var result = await _rideSharingService.ReportRideSharing(_id, (ReportReasonPostDto)post);
                await ControlServiceResult(result, true);
                if (result.Success)
                    await DialogManager.ShowInformationPopup(DialogType.Success, AppResources.FeedbackUnderReview, AppResources.ThankYou);
            }))));
        }

        private async Task ShowRemoveReasonPopup()
        {
            var reasons = await _rideSharingService.GetRideSharingRemoveReasons();
            await ControlServiceResult(reasons, true);
            if (!reasons.Success)
                return;

            // The variable is declared first so the lambda can capture it; the selection is read
            // when the command runs, after the popup exists.
            RemoveReasonPopupPopupModel popup = null;
            popup = new RemoveReasonPopupPopupModel(reasons.Data, new CustomCommand(async () => await LoadPartialData(true, async () =>
            {
                var reason = popup.GetSelectedRemoveReason();
                // With no reason selected, nothing is sent to the server.
                if (reason == null)
                    return;

                // The reason goes to the server as its Id only.
                var result = await _rideSharingService.UnPublishRideSharing(_id, new RemoveReasonDto { ReasonType = reason.Id });
                await ControlServiceResult(result, true);
                if (result.Success)
                    await Changed(AppResources.ListingRemoved, 1);
            })));
            await DialogManager.ShowCustomInformationPopup(new RemoveReasonPopup(popup));
        }

        private async Task RePublish()
        {
            var result = await _rideSharingService.PublishRideSharing(_id);
            await ControlServiceResult(result, true);
            if (result.Success)
                await Changed(AppResources.Published, 0);
        }

        /// <summary>
        /// After a change the ride is read again and the board's lists follow it; my board shows
        /// where it now is (0 published, 1 archive).
        /// </summary>
        private async Task Changed(string message, int myBoardTabIndex)
        {
            // Order matters: the success popup is awaited first, then the ride is reloaded so the
            // flags follow its new status, and only then are the board lists told to refresh.
            await DialogManager.ShowInformationPopup(DialogType.Success, message);
            await LoadRideSharing();
            Event.Send(EventType.SiteBoardRefresh);
            Event.Send(EventType.MyBoardRefresh, myBoardTabIndex);
        }
    }
}
