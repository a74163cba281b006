/*
 * Drives the ad preview and detail page, whose mode is set by the constructor. Given an AdDto from
 * the form, it is a preview whose Publish sends the ad. Given an id, it loads the ad and exposes
 * flags that decide which actions the page offers, based on ownership and status. The Ad setter
 * raises every derived flag again, so the buttons follow each newly set ad. Removing and
 * republishing both end in Changed, which reloads the ad and tells the boards to refresh. The
 * report and remove popups receive commands that make the service call once the user picks a
 * reason.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.BoardMessage;
using Ixrolia.Modules.BoardMessage.Models;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Ad
{
    /// <summary>
    /// An ad before it is published (the form's AdDto: Publish creates or updates it), or an ad of
    /// the board by id: another user's active ad can be reported (or messaged); the user's own can
    /// be removed from the board with a reason, republished and updated.
    /// </summary>
    public class AdPreviewPageViewModel : BaseViewModel
    {
        private readonly IAdService _adService;
        private readonly IHelpService _helpService;
        /// <summary>
        /// Stays null in preview mode; IsPreview is true exactly then, and every id-based action
        /// sends this value.
        /// </summary>
        private readonly string _id;
        private AdDto _ad;

        public AdDto Ad
        {
            get => _ad;
            set
            {
                SetProperty(ref _ad, value);
                // These flags are computed from Ad, so they are raised here; without it the page
                // would keep the buttons of the previous ad.
                foreach (var name in new[] { nameof(HasImages), nameof(IsAnotherPersonsActiveAd), nameof(CanRepublish), nameof(CanRemove), nameof(CanUpdate) })
                    OnPropertyChanged(name);
            }
        }

        public bool IsPreview => _id == null;
        public bool IsUpdate { get; }
        public bool HasBottomButtonLayout { get; }
        public string PageTitle => IsPreview ? AppResources.Preview : AppResources.AdDetail;
        /// <summary>
        /// The == true comparison turns a null Ad or a null Images list into false.
        /// </summary>
        public bool HasImages => Ad?.Images?.Any() == true;
        /// <summary>
        /// For a null Ad, Ad?.IsMine == false is false, so Ad.Status is read only when an ad is
        /// present.
        /// </summary>
        public bool IsAnotherPersonsActiveAd => !IsPreview && Ad?.IsMine == false && Ad.Status == AdStatus.Current;
        public bool CanRepublish => !IsPreview && Ad?.IsMine == true && Ad.Status == AdStatus.Unpublished;
        public bool CanRemove => !IsPreview && Ad?.IsMine == true && Ad.Status == AdStatus.Current;
        /// <summary>
        /// Updating is offered in exactly the same case as removal: the user's own, currently
        /// published ad.
        /// </summary>
        public bool CanUpdate => CanRemove;

        public ICommand PublishCommand { get; set; }
        public ICommand RePublishCommand { get; set; }
        public ICommand ShowRemoveReasonPopupCommand { get; set; }
        public ICommand ShowReportPopupCommand { get; set; }
        public ICommand SendMessageCommand { get; set; }
        public ICommand UpdateCommand { get; set; }
        public ICommand ImagePreviewCommand { get; set; }

        public AdPreviewPageViewModel(AdDto adDetail, bool isUpdate, IAdService adService, IHelpService helpService)
        {
            _adService = adService;
            _helpService = helpService;
            // Assigned through the property so the flags are raised; Init is not called, since the
            // ad is already in hand.
            Ad = adDetail;
            IsUpdate = isUpdate;
            // The preview always shows its bottom buttons; only the id constructor lets the caller
            // choose.
            HasBottomButtonLayout = true;
            InitCommands();
        }

        public AdPreviewPageViewModel(string id, bool hasBottomButtonLayout, IAdService adService, IHelpService helpService)
        {
            _adService = adService;
            _helpService = helpService;
            _id = id;
            HasBottomButtonLayout = hasBottomButtonLayout;
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, LoadAd);
        }

        protected override void InitCommands()
        {
            PublishCommand = new CustomCommand(async () => await LoadPartialData(true, Publish));
            RePublishCommand = new CustomCommand(async () => await LoadPartialData(true, RePublish));
            ShowRemoveReasonPopupCommand = new CustomCommand(async () => await LoadPartialData(true, ShowRemoveReasonPopup));
            ShowReportPopupCommand = new CustomCommand(async () => await LoadPartialData(true, ShowReportPopup));
            // Opens the form with the id, which puts it in edit mode and loads the ad there.
            UpdateCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new AdCreatePage(_id)));
            SendMessageCommand = new CustomCommand(async () => await LoadPartialData(true, () => BoardMessagePageViewModel.OpenChannel(_id, ChannelType.Ad)));
            // The parameter is the tapped picture item from the page's template; anything that is
            // not an ImageDto is ignored.
            ImagePreviewCommand = new CustomCommand(image =>
            {
                if (image is ImageDto selected)
                    NavigationManager.PushModalToRoot(new GalleryCarousel(Ad.Images, selected));
            });
        }

        private async Task LoadAd()
        {
            var result = await _adService.GetAd(_id);
            await ControlServiceResult(result, true);
            if (result.Success)
                Ad = result.Data;
        }

        /// <summary>
        /// A new ad is created; an edited one is updated, naming the photos it keeps.
        /// </summary>
        private async Task Publish()
        {
            // The update is keyed by the ad's ExternalId and not by _id, which is null in preview
            // mode.
            var result = IsUpdate
                ? await _adService.UpdateAd(Ad.ExternalId, WithCurrentImages(Ad.ToPostDto<AdUpdateDto>()))
                : await _adService.CreateAd(Ad.ToPostDto<AdPostDto>());
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            DialogManager.ShowToast(IsUpdate ? AppResources.PostUpdatedSuccessfully : AppResources.PostCreatedSuccessfully, TimeSpan.FromSeconds(3));
            await NavigationManager.NavigateToMyBoard();
        }

        private AdUpdateDto WithCurrentImages(AdUpdateDto ad)
        {
            // Pictures with no MediaFile are kept by their Url; for example, two such pictures and
            // one with a MediaFile give CurrentImages the two urls.
            ad.CurrentImages = Ad.Images.Where(x => x.MediaFile == null).Select(x => x.Url).ToList();
            return ad;
        }

        private async Task ShowReportPopup()
        {
            var reasons = await _helpService.GetReportReasons();
            await ControlServiceResult(reasons, true);
            if (!reasons.Success)
                return;

            // The popup gets the reasons and a command, and that command receives the chosen
            // ReportReasonPostDto to send as the report.
            await DialogManager.ShowCustomInformationPopup(new ReportReasonPopup(reasons.Data, new CustomCommand(async post => await LoadPartialData(true, async () =>
            {
                var result = await _adService.ReportAd(_id, (ReportReasonPostDto)post);
                await ControlServiceResult(result, true);
                if (result.Success)
                    await DialogManager.ShowInformationPopup(DialogType.Success, AppResources.FeedbackUnderReview, AppResources.ThankYou);
            }))));
        }

        private async Task ShowRemoveReasonPopup()
        {
            var reasons = await _adService.GetAdRemoveReasons();
            await ControlServiceResult(reasons, true);
            if (!reasons.Success)
                return;

            // Declared before assignment so the command's lambda can reach the very popup model it
            // is passed into.
            RemoveReasonPopupPopupModel popup = null;
            popup = new RemoveReasonPopupPopupModel(reasons.Data, new CustomCommand(async () => await LoadPartialData(true, async () =>
            {
                var reason = popup.GetSelectedRemoveReason();
                // With no reason chosen, the command returns without any request.
                if (reason == null)
                    return;

                var result = await _adService.UnPublishAd(_id, new RemoveReasonDto { ReasonType = reason.Id });
                await ControlServiceResult(result, true);
                if (result.Success)
                    await Changed(AppResources.ListingRemoved, 1);
            })));
            await DialogManager.ShowCustomInformationPopup(new RemoveReasonPopup(popup));
        }

        private async Task RePublish()
        {
            var result = await _adService.PublishAd(_id);
            await ControlServiceResult(result, true);
            if (result.Success)
                await Changed(AppResources.Published, 0);
        }

        /// <summary>
        /// After a change the ad is read again and the board's lists follow it; my board shows
        /// where it now is (0 published, 1 archive).
        /// </summary>
        private async Task Changed(string message, int myBoardTabIndex)
        {
            await DialogManager.ShowInformationPopup(DialogType.Success, message);
            // Reloading sets Ad again and raises the flags, so the action buttons follow the ad's
            // new status once the service returns it.
            await LoadAd();
            Event.Send(EventType.SiteBoardRefresh);
            // The tab index travels with the event, so the user's board can show the list that now
            // holds the ad.
            Event.Send(EventType.MyBoardRefresh, myBoardTabIndex);
        }
    }
}
