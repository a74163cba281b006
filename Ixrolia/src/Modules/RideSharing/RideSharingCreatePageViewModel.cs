/*
 * Backs the ride form page. The category constructor starts a new ride with the user's name and
 * phone and a blank week, and the id constructor starts empty and loads an existing ride. Both
 * constructors create the commands before Init begins loading. Init passes LoadInitData either
 * LoadRideSharing (editing) or LoadConditions (new ride), so conditions come from the service for
 * a new ride and from the stored ride when editing. Publish runs its checks in a fixed order, then
 * copies the weekdays and conditions into the ride and opens the detail page with it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.RideSharing
{
    /// <summary>
    /// The ride form, new (in a board category) or (with an id) the user's ride to edit; Publish
    /// checks it and shows its preview, where it is published. A new ride needs the privacy text
    /// read and the board's terms accepted.
    /// </summary>
    public class RideSharingCreatePageViewModel : BaseViewModel
    {
        private readonly IRideSharingService _rideSharingService;
        private readonly IHelpService _helpService;
        private readonly string _id;
        private BoardCategoryType _category;
        /// <summary>
        /// Starts as an empty DTO so the category constructor can fill it at once; the id
        /// constructor keeps this empty DTO until LoadRideSharing succeeds.
        /// </summary>
        private RideSharingDto _currentRideSharing = new RideSharingDto();
        private ObservableCollection<RideTimeDto> _rideTimes;
        private List<RideConditionDto> _conditions = new List<RideConditionDto>();
        private bool _isPrivacyPolicySelected;
        private bool _isAgreementSelected;

        public RideSharingDto CurrentRideSharing { get => _currentRideSharing; set => SetProperty(ref _currentRideSharing, value); }
        public List<KeyValueDto> RideSharingTypes { get; set; } = new List<KeyValueDto>
        {
            new KeyValueDto { Id = (int)RideSharingType.Periodic, Value = AppResources.Periodic },
            new KeyValueDto { Id = (int)RideSharingType.OneTime, Value = AppResources.OneTime }
        };
        /// <summary>
        /// The weekdays of a periodic ride, each with its time.
        /// </summary>
        public ObservableCollection<RideTimeDto> RideTimes { get => _rideTimes; set => SetProperty(ref _rideTimes, value); }
        public List<RideConditionDto> Conditions { get => _conditions; set => SetProperty(ref _conditions, value); }
        /// <summary>
        /// A non-null id means edit mode, which hides the two consent check boxes on the page and
        /// skips the consent check in Publish.
        /// </summary>
        public bool IsUpdate => _id != null;
        public bool IsVehicleSharing => _category == BoardCategoryType.VehicleSharing;
        /// <summary>
        /// Edit mode takes precedence over the category; for a new ride, VehicleSharing gives the
        /// car-share title and any other category the journey-sharing title.
        /// </summary>
        public string PageTitle => IsUpdate ? AppResources.EditRideShare : IsVehicleSharing ? AppResources.CreateCarShare : AppResources.CreateJourneySharing;
        public string PriceTitle => AppResources.Price;
        public bool IsPrivacyPolicySelected { get => _isPrivacyPolicySelected; set => SetProperty(ref _isPrivacyPolicySelected, value); }
        public bool IsAgreementSelected { get => _isAgreementSelected; set => SetProperty(ref _isAgreementSelected, value); }

        public ICommand PublishCommand { get; set; }
        /// <summary>
        /// Leaves the form: nothing entered is kept.
        /// </summary>
        public ICommand DeleteRideSharingCommand { get; set; }
        public ICommand ClearImageCommand { get; set; }
        /// <summary>
        /// Gives every weekday the time of the row it is tapped on.
        /// </summary>
        public ICommand ApplyAllCommand { get; set; }
        public ICommand ShowPrivacyPolicyPopupCommand { get; set; }
        public ICommand ShowAgreementPopupCommand { get; set; }

        public RideSharingCreatePageViewModel(BoardCategoryType category, IRideSharingService rideSharingService, IHelpService helpService)
        {
            _rideSharingService = rideSharingService;
            _helpService = helpService;
            _category = category;
            var user = LoginProvider.GetUser();
            CurrentRideSharing.Category = category;
            CurrentRideSharing.UserName = user?.Fullname;
            CurrentRideSharing.PhoneNumber = user?.PhoneNumber;
            // The id constructor does not set RideTimes, so it stays null until LoadRideSharing
            // succeeds.
            RideTimes = new ObservableCollection<RideTimeDto>(Week());
            InitCommands();
            Init();
        }

        public RideSharingCreatePageViewModel(string id, IRideSharingService rideSharingService, IHelpService helpService)
        {
            _rideSharingService = rideSharingService;
            _helpService = helpService;
            _id = id;
            InitCommands();
            Init();
        }

        /// <summary>
        /// This is async void, so callers cannot await it; the loader is chosen from IsUpdate,
        /// which is fixed once the constructor has run.
        /// </summary>
        public override async void Init()
        {
            await LoadInitData(true, IsUpdate ? LoadRideSharing : LoadConditions);
        }

        protected override void InitCommands()
        {
            PublishCommand = new CustomCommand(async () => await Publish());
            DeleteRideSharingCommand = new CustomCommand(NavigationManager.GoBack);
            ClearImageCommand = new CustomCommand(() => CurrentRideSharing.Images.Clear());
            // Any parameter that is not a RideTimeDto is ignored.
            ApplyAllCommand = new CustomCommand(item =>
            {
                if (!(item is RideTimeDto source))
                    return;

                // Every row except the tapped one gets its time; tapping Apply to all on a row
                // showing 07:05 sets the other six rows to 07:05. IsApplyAllRunning is true only
                // while each copied time is assigned.
                foreach (var rideTime in RideTimes.Where(x => x != source))
                {
                    rideTime.IsApplyAllRunning = true;
                    rideTime.InternalTime = source.InternalTime;
                    rideTime.IsApplyAllRunning = false;
                }
                // Clearing IsTimeChanged hides the source row's Apply to all link, because the
                // view binds that link's visibility to this flag.
                source.IsTimeChanged = false;
            });
            // The help service call starts when the lambda runs inside LoadPartialData, and
            // ShowText then awaits the task it returns.
            ShowPrivacyPolicyPopupCommand = new CustomCommand(async () => await LoadPartialData(true, () => ShowText(_helpService.GetPrivacyPolicyText())));
            ShowAgreementPopupCommand = new CustomCommand(async () => await LoadPartialData(true, () => ShowText(_helpService.GetAgreementText())));
        }

        private async Task LoadConditions()
        {
            var result = await _rideSharingService.GetRideConditions();
            await ControlServiceResult(result, true);
            // On failure, Conditions keeps its previous list, which is empty for a new ride.
            if (result.Success)
                Conditions = WithLastItem(result.Data);
        }

        private async Task LoadRideSharing()
        {
            var result = await _rideSharingService.GetRideSharing(_id);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // The ride is filled and the lists are rebuilt before it becomes CurrentRideSharing,
            // so bindings switch to a ride that is already complete.
            result.Data.FillForm(RideSharingTypes);
            _category = result.Data.Category;
            // A one-time ride gets a fresh week, so the weekday rows are still there if the user
            // switches the type to periodic.
            RideTimes = new ObservableCollection<RideTimeDto>(result.Data.IsPeriodic ? result.Data.Dates : Week());
            Conditions = WithLastItem(result.Data.Conditions);
            CurrentRideSharing = result.Data;
        }

        /// <summary>
        /// Monday (1) to Sunday (7), none picked yet.
        /// </summary>
        private static IEnumerable<RideTimeDto> Week()
            => new[] { AppResources.Monday, AppResources.Tuesday, AppResources.Wednesday, AppResources.Thursday, AppResources.Friday, AppResources.Saturday, AppResources.Sunday }
                .Select((day, index) => new RideTimeDto { DayOfWeek = index + 1, Title = day });

        /// <summary>
        /// Marks the existing list in place and returns that same list; an empty list is returned
        /// unchanged. The flag makes the view draw the full-width separator under the final row.
        /// </summary>
        private static List<RideConditionDto> WithLastItem(List<RideConditionDto> conditions)
        {
            if (conditions.Any())
                conditions.Last().IsLastItem = true;
            return conditions;
        }

        private async Task ShowText(Task<ServiceResult<string>> text)
        {
            var result = await text;
            // Failures are handled by ControlServiceResult, and the popup opens only when the text
            // loaded successfully.
            await ControlServiceResult(result, true);
            if (result.Success)
                await DialogManager.ShowInformationPopup(DialogType.Custom, result.Data);
        }

        private async Task Publish()
        {
            // The checks stop at the first failure: form validation, then a weekday for periodic
            // rides, then consent for new rides.
            if (!CurrentRideSharing.ValidateForm())
                return;

            if (CurrentRideSharing.IsPeriodic && !RideTimes.Any(x => x.IsSelected))
            {
                DialogManager.ShowToast(AppResources.SelectYourTravelTime, TimeSpan.FromSeconds(3), ToastType.Warning);
                return;
            }

            if (!IsUpdate && (!IsPrivacyPolicySelected || !IsAgreementSelected))
            {
                DialogManager.ShowToast(AppResources.ConfirmUserAgreement, TimeSpan.FromSeconds(3), ToastType.Warning);
                return;
            }

            // All seven weekday rows are stored, whether or not they are selected.
            CurrentRideSharing.Dates = RideTimes.ToList();
            // Each condition's Value becomes Yes or No from its check state, and that same list is
            // then put on the ride.
            Conditions.ForEach(x => x.Value = x.IsSelected ? AppResources.Yes : AppResources.No);
            CurrentRideSharing.Conditions = Conditions;
            // Nothing is sent to the service here; the detail page receives the ride and the edit
            // flag.
            await NavigationManager.NavigateTo(new RideSharingDetailPage(CurrentRideSharing, IsUpdate));
        }
    }
}
