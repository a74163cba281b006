/*
 * Drives the reservation-creation page for one facility and date: it loads the facility, asks the
 * reservation service for time slots sized to the user plus their guests, and submits the
 * reservation. Init loads the facility first and fetches slots only if that succeeds. Adding or
 * removing a guest re-queries slots with the new head count, so the offered times always match the
 * party size. CreateReservation either sends the user to a payment web page, with event handlers
 * that rebuild the navigation stack when payment ends, or rebuilds the stack at once when no
 * payment is needed.
 */
using MvvmHelpers;
using Ixrolia.Core.Service;
using Ixrolia.Core.Validation;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Reservation.Partials;
using Ixrolia.Utility;
using Plugin.Media.Abstractions;
using Plugin.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Modules.Reservation
{
    public class ReservationCreatePageViewModel : Ixrolia.Core.ViewModel.BaseViewModel
    {
        /// <summary>
        /// Sent to the service to load the facility; later calls use the ExternalId of the loaded
        /// facility instead.
        /// </summary>
        private readonly string FacilityExternalId;
        /// <summary>
        /// Its Time text is combined with SelectedDate for facilities that are not daily.
        /// </summary>
        private readonly FacilityWorkingHourDto CurrentWorkingHour;

        #region Popups

        private Partials.AddGuestPopup AddGuestPopup;

        #endregion

        #region Field

        #region Main

        private FacilityDetailDto _currentFacility;
        private ObservableCollection<ReservationGuestDto> _guests;
        private ObservableRangeCollection<ReservationTimeSlotDto> _timeSlots;
        private ReservationTimeSlotDto _selectedTimeSlot;
        private bool _isUserAgreementVisible;
        private bool _isAgreementSelected;
        private string _createButtonText;
        private bool _isReservationCreateLoading;
        private bool _isCanPayWithDuesLoading;

        /// <summary>
        /// Reset from the facility's IsGuestAccepted after each successful slot query and set false
        /// after a failed one. The add-guest command checks it before showing the popup.
        /// </summary>
        private bool CanAddGuest { get; set; }
        /// <summary>
        /// Slots fetched for the party plus one more guest. They are only copied into TimeSlots
        /// once that guest is actually added.
        /// </summary>
        private List<ReservationTimeSlotDto> TempTimeSlots { get; set; }
        /// <summary>
        /// Kept so the unpaid-debt popup's Pay button can open the payment page after
        /// CreateReservation has returned.
        /// </summary>
        private string PaymentUrl { get; set; }
        /// <summary>
        /// Holds only the day until GetFacilityDetail may add the working hour's hours and minutes.
        /// </summary>
        private DateTime SelectedDate { get; set; }

        #endregion

        #region Validation

        public ValidatableProperty<int> InternalSelectedTimeSlot { get; set; }
        public ValidatableProperty<string> InternalUserNote { get; set; }

        #endregion

        #endregion

        #region Service

        private readonly IReservationService ReservationService;

        #endregion

        #region Properties

        public FacilityDetailDto CurrentFacility
        {
            get { return _currentFacility; }
            set { SetProperty(ref _currentFacility, value); }
        }

        public ObservableCollection<ReservationGuestDto> Guests
        {
            get { return _guests; }
            set { SetProperty(ref _guests, value); }
        }

        public ObservableRangeCollection<ReservationTimeSlotDto> TimeSlots
        {
            get { return _timeSlots; }
            set { SetProperty(ref _timeSlots, value); }
        }

        public ReservationTimeSlotDto SelectedTimeSlot
        {
            get { return _selectedTimeSlot; }
            set { SetProperty(ref _selectedTimeSlot, value); }
        }

        public bool IsUserAgreementVisible
        {
            get { return _isUserAgreementVisible; }
            set { SetProperty(ref _isUserAgreementVisible, value); }
        }

        public bool IsAgreementSelected
        {
            get { return _isAgreementSelected; }
            set { SetProperty(ref _isAgreementSelected, value); }
        }

        public string CreateButtonText
        {
            get { return _createButtonText; }
            set { SetProperty(ref _createButtonText, value); }
        }

        public bool IsReservationCreateLoading
        {
            get { return _isReservationCreateLoading; }
            set { SetProperty(ref _isReservationCreateLoading, value); }
        }

        public bool IsCanPayWithDuesLoading
        {
            get { return _isCanPayWithDuesLoading; }
            set { SetProperty(ref _isCanPayWithDuesLoading, value); }
        }

        #endregion

        #region Commands

        public ICommand ReservationCreateCommand { get; set; }
        public ICommand RemoveGuestCommand { get; set; }
        public ICommand ShowAddGuestPopupCommand { get; set; }
        public ICommand AddToManagementFeeCommand { get; set; }
        public ICommand NavigateToPaymentCommand { get; set; }
        public ICommand UserAgreementCommand { get; set; }

        #endregion

        /// <summary>
        /// Default payment method. Each create command overwrites it just before calling
        /// CreateReservation, so the value sent matches the button pressed.
        /// </summary>
        private PaymentMethod PaymentMethod = PaymentMethod.CreditCard;

        #region Constructor

        /// <summary>
        /// Commands are built before Init runs, so bindings have them at once. Init is async void
        /// and is not awaited, so loading carries on after the constructor has returned.
        /// </summary>
        public ReservationCreatePageViewModel(string facilityExternalId, DateTime selectedDate, FacilityWorkingHourDto currentWorkingHour, IReservationService service)
        {
            ReservationService = service;
            FacilityExternalId = facilityExternalId;
            SelectedDate = selectedDate;
            CurrentWorkingHour = currentWorkingHour;
            InternalSelectedTimeSlot = new ValidatableProperty<int>(true);
            InternalUserNote = new ValidatableProperty<string>(false);
            Guests = new ObservableCollection<ReservationGuestDto>();
            TimeSlots = new ObservableRangeCollection<ReservationTimeSlotDto>();
            InitCommands();
            Init();
            InitValidations();
        }

        #endregion

        #region Methods


        /// <summary>
        /// Facility details must load first because the slot query, agreement visibility, button
        /// text and guest permission all read CurrentFacility. Passing true to GetTimeSlots means a
        /// failed first slot load is handled by ControlServiceResult with true instead of a warning
        /// popup.
        /// </summary>
        public override async void Init()
        {
            await LoadInitData(true, GetFacilityDetail);
            if (CurrentFacility == null) return;
            await LoadInitData(true, () => GetTimeSlots(true));
            IsUserAgreementVisible = !string.IsNullOrEmpty(CurrentFacility.AgreementUrl);
            CreateButtonText = CurrentFacility.IsPaid ? AppResources.MakePaymentAndConfirm : AppResources.ConfirmReservation;
            CanAddGuest = CurrentFacility.IsGuestAccepted;
        }

        protected override void InitCommands()
        {
            // Pays through dues rather than by card. It differs from ReservationCreateCommand only
            // in PaymentMethod and in which loading flag it toggles.
            AddToManagementFeeCommand = new CustomCommand(async () =>
            {
                if (ValidateReservation())
                {
                    IsCanPayWithDuesLoading = true;
                    PaymentMethod = PaymentMethod.Dues;
                    await LoadPartialData(true, CreateReservation);
                    IsCanPayWithDuesLoading = false;
                }
            });

            ShowAddGuestPopupCommand = new CustomCommand(async () =>
            {
                // Asks whether one more person still fits before opening the popup.
                // CheckAvailableTimeSlot updates CanAddGuest and TempTimeSlots.
                await LoadPartialData(true, CheckAvailableTimeSlot);
                if (CanAddGuest)
                {
                    AddGuestPopupModel addGuestPopupModel = new AddGuestPopupModel(CurrentFacility.IsIdentityNumberRequired);

                    addGuestPopupModel.AddGuestCommand = new CustomCommand(async () =>
                    {
                        if (addGuestPopupModel.ValidateGuest())
                        {
                            ReservationGuestDto tmpGuest = new ReservationGuestDto();
                            tmpGuest.Name = addGuestPopupModel.InternalGuestName.Value;
                            tmpGuest.Surname = addGuestPopupModel.InternalGuestSurname.Value;
                            tmpGuest.IdentityNumber = addGuestPopupModel.InternalGuestIdNumber.Value;
                            // Applies the slots fetched for the enlarged party, which selects
                            // their first slot again.
                            SetTimeSlots(TempTimeSlots);
                            Guests.Add(tmpGuest);
                            await DialogManager.CloseActionPopup(true);
                            // Clears the entries so the next guest starts from empty fields.
                            addGuestPopupModel.InternalGuestName.Value = string.Empty;
                            addGuestPopupModel.InternalGuestSurname.Value = string.Empty;
                            addGuestPopupModel.InternalGuestIdNumber.Value = string.Empty;
                            AnalyticsHelper.TrackAppEvent(DependencyServices.EventCategory.ReservationAddGuest);
                        }
                    });

                    if (AddGuestPopup == null) AddGuestPopup = new AddGuestPopup { BindingContext = addGuestPopupModel };
                    await DialogManager.ShowCustomInformationPopup(AddGuestPopup, Color.White, false, true, true);
                }
            });

            // After a removal, slots are fetched again for the smaller party. Passing false makes
            // a failure show a warning and turn off guest adding rather than being handled as
            // fatal.
            RemoveGuestCommand = new CustomCommand(async (e) =>
            {
                ReservationGuestDto guest = e as ReservationGuestDto;
                if (guest != null)
                {
                    Guests.Remove(guest);
                    await LoadPartialData(true, () => GetTimeSlots(false));
                }
            });

            NavigateToPaymentCommand = new CustomCommand(async () =>
            {
                await NavigationManager.NavigateTo(new WebViewPage(PaymentUrl, AppResources.Payment));
            });

            // Opening the agreement preview counts as accepting it: after a 250 ms delay the
            // checkbox is set without further user input.
            UserAgreementCommand = new CustomCommand(async () =>
            {
                NavigationManager.PushModalToRoot(new FilePreviewPage(CurrentFacility.AgreementUrl, AppResources.UserAgreement));
                await Task.Delay(250);
                IsAgreementSelected = true;
            });

            ReservationCreateCommand = new CustomCommand(async () =>
            {
                if (ValidateReservation())
                {
                    IsReservationCreateLoading = true;
                    PaymentMethod = PaymentMethod.CreditCard;
                    await LoadPartialData(true, CreateReservation);
                    IsReservationCreateLoading = false;
                }
            });

        }

        #region Validations

        void InitValidations()
        {
            // Requires a time slot value. SetTimeSlots writes 0 into it when no slots are
            // returned.
            InternalSelectedTimeSlot.Validations.Add(new IsNotNullOrEmptyRule<int> { ValidationMessage = AppResources.MustSelectReservationTime });
        }

        /// <summary>
        /// Only the time slot is checked here. The agreement and the note are not part of this
        /// validation; CreateReservation checks the agreement itself.
        /// </summary>
        private bool ValidateReservation()
        {
            InternalSelectedTimeSlot.Validate();
            return InternalSelectedTimeSlot.IsValid;
        }

        #endregion

        /// <summary>
        /// A null collection leaves the current list and selection untouched. An empty one clears
        /// the list and sets the slot value to 0. Otherwise the first slot is selected
        /// automatically, and its Time becomes the value sent on creation.
        /// </summary>
        private void SetTimeSlots(IReadOnlyCollection<ReservationTimeSlotDto> timeSlots)
        {
            if (timeSlots == null) return;
            TimeSlots.Clear();
            TimeSlots.AddRange(timeSlots);
            if (timeSlots.Any())
            {
                SelectedTimeSlot = timeSlots.First();
                InternalSelectedTimeSlot.Value = SelectedTimeSlot.Time;
            }
            else
            {
                InternalSelectedTimeSlot.Value = 0;
            }
        }

        #region ServiceRequests

        public async Task GetFacilityDetail()
        {
            ServiceResult<FacilityDetailDto> result = await ReservationService.GetFacility(FacilityExternalId);
            await ControlServiceResult(result, true);
            if (result.Success && result.Data != null)
            {
                CurrentFacility = result.Data;
                // Example: a working hour of "14:30" on a selected day of the 5th yields the 5th
                // at 14:30:00. Daily facilities keep the date's own time, and so does text that
                // does not parse.
                if (CurrentFacility?.IsDaily == false && TimeSpan.TryParse(CurrentWorkingHour.Time, out TimeSpan time))
                    SelectedDate = new DateTime(SelectedDate.Year, SelectedDate.Month, SelectedDate.Day, time.Hours, time.Minutes, 0);
            }
        }

        public async Task GetTimeSlots(bool shouldGoBack = false)
        {
            // The party is the current user plus each added guest, so two guests query for 3
            // people.
            int personCount = Guests.Count + 1;
            var result = await ReservationService.GetReservationTimeSlots(CurrentFacility.ExternalId, SelectedDate, personCount);
            // With shouldGoBack set, a failed result is handled by ControlServiceResult with true
            // and the method stops before the warning popup. A successful result with null data
            // still reaches the warning branch.
            if (shouldGoBack)
            {
                await ControlServiceResult(result, true);
                if (!result.Success) return;
            }
            if (result.Success && result.Data != null)
            {
                SetTimeSlots(result.Data);
                CanAddGuest = CurrentFacility.IsGuestAccepted;
            }
            else
            {
                await DialogManager.ShowInformationPopup(DialogType.Warning, result.Message);
                CanAddGuest = false;
            }
        }

        /// <summary>
        /// Counts one guest beyond those already added: with one guest it queries for 3 people,
        /// testing whether the next guest fits. The result goes into TempTimeSlots, so the visible
        /// slots are unchanged until the guest is confirmed.
        /// </summary>
        public async Task CheckAvailableTimeSlot()
        {
            int personCount = Guests.Count + 2;
            var result = await ReservationService.GetReservationTimeSlots(CurrentFacility.ExternalId, SelectedDate, personCount);
            if (result.Success && result.Data != null)
            {
                TempTimeSlots = result.Data;
                CanAddGuest = CurrentFacility.IsGuestAccepted;
            }
            else
            {
                await DialogManager.ShowInformationPopup(DialogType.Warning, result.Message);
                CanAddGuest = false;
            }
        }

        public async Task CreateReservation()
        {
            // Handlers from an earlier attempt are dropped first, so repeated presses never leave
            // more than one subscription to each payment event.
            Event.Unsubscribe("ReservationPaymentCompleted");
            Event.Unsubscribe<string>("ReservationPaymentFail");

            // Facilities with an agreement URL need IsAgreementSelected. Without it the request is
            // never sent.
            if (!string.IsNullOrEmpty(CurrentFacility.AgreementUrl) && IsAgreementSelected == false)
            {
                await DialogManager.ShowInformationPopup(DialogType.Warning, AppResources.ConfirmUserAgreement);
                return;
            }

            ReservationCreateDto reservation = new ReservationCreateDto
            {
                FacilityExternalId = CurrentFacility.ExternalId,
                Note = InternalUserNote.Value,
                PersonCount = Guests.Count + 1,
                Date = SelectedDate,
                Time = InternalSelectedTimeSlot.Value,
                Guests = Guests.ToList(),
                PaymentMethod = this.PaymentMethod
            };
            var result = await ReservationService.CreateReservation(reservation);
            await ControlServiceResult(result, false);
            if (result.Success && result.Data != null)
            {
                
                PaymentUrl = result.Data.PaymentUrl;
                // A non-empty payment URL means payment is still required. The handlers are
                // registered before the payment page opens, so they exist when it reports the
                // outcome.
                if (!string.IsNullOrEmpty(PaymentUrl))
                {
                    Event.Subscribe("ReservationPaymentCompleted", async () =>
                    {
                        if (Application.Current.MainPage is CustomTabbedPage tabbedPage
                        && tabbedPage.CurrentPage is CustomNavigationPage navPage)
                        {
                            // Leaves the payment page, then waits 500 ms before changing the tab's
                            // navigation stack.
                            NavigationManager.GoBack();
                            await Task.Delay(500);
                            await navPage.Navigation.PushAsync(new ReservationPage());
                            // Each removal at index 1 shifts the next page down into that slot.
                            // Four calls remove the four pages directly above the root, leaving
                            // the root and the new ReservationPage.
                            navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                            navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                            navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                            navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                        }
                    });

                    Event.Subscribe<string>("ReservationPaymentFail", async (args) =>
                    {
                        NavigationManager.GoBack();
                        string errorMessage = string.Empty;
                        // Only the text after the first '&' becomes the message. For example,
                        // "code&Card declined" shows "Card declined", and input without '&' shows
                        // an empty message.
                        if (args != null && args.Contains("&")) errorMessage = args.Split('&')[1];
                        await NavigationManager.GetCurrentPage().DisplayAlert(AppResources.Error, errorMessage, AppResources.Ok);
                    });

                    // With outstanding debt the payment page is not opened directly. The popup's
                    // Pay button runs NavigateToPaymentCommand with the stored PaymentUrl, and
                    // Cancel just closes the popup.
                    if (result.Data.Debt > 0)
                    {
                        await DialogManager.ShowWarningInformationActionPopup(string.Format(AppResources.NoDebts, result.Data.Debt), DialogManager.CloseActionPopupCommand, NavigateToPaymentCommand, AppResources.Cancel, AppResources.Pay, AppResources.UnpaidDebt);
                    }
                    else
                    {
                        await NavigationManager.NavigateTo(new WebViewPage(result.Data.PaymentUrl, AppResources.Payment));
                    }
                }
                else
                {
                    if (Application.Current.MainPage is CustomTabbedPage tabbedPage
                        && tabbedPage.CurrentPage is CustomNavigationPage navPage)
                    {
                        // With no payment step, ReservationPage is pushed at once. Indexes 4 down
                        // to 1 are removed from the highest first, so earlier removals never shift
                        // the pages still to be removed. This requires at least five pages below
                        // the new one.
                        await navPage.Navigation.PushAsync(new ReservationPage());
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[4]);
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[3]);
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[2]);
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                    }
                }
                
            }
        }

        #endregion

        #endregion
    }
}
