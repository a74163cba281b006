using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using Ixrolia.Core.ViewModel;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Reservation
{
    /// <summary>
    /// One facility's working hours on the chosen day with the places still free at each; a free
    /// hour opens the booking form for that day and hour, a full one does nothing.
    /// </summary>
    public class ReservationCalendarPageViewModel : BaseViewModel
    {
        private readonly string FacilityExternalId;
        private readonly IReservationService ReservationService;
        private DateTime _selectedDate = DateTime.Today;
        private ObservableRangeCollection<FacilityWorkingHourDto> _workingHours;

        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                // Another day loads that day's hours.
                if (SetProperty(ref _selectedDate, value.Date))
                    _ = LoadPartialData(true, GetWorkingHours);
            }
        }

        public ObservableRangeCollection<FacilityWorkingHourDto> WorkingHours
        {
            get { return _workingHours; }
            set { SetProperty(ref _workingHours, value); }
        }

        public ICommand SelectWorkingHourCommand { get; set; }

        public ReservationCalendarPageViewModel(string facilityExternalId, IReservationService service)
        {
            FacilityExternalId = facilityExternalId;
            ReservationService = service;
            WorkingHours = new ObservableRangeCollection<FacilityWorkingHourDto>();
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, GetWorkingHours);
        }

        protected override void InitCommands()
        {
            SelectWorkingHourCommand = new CustomCommand(async e =>
            {
                if (e is FacilityWorkingHourDto hour && !hour.IsFull)
                    await NavigationManager.NavigateTo(new ReservationCreatePage(FacilityExternalId, SelectedDate, hour));
            });
        }

        public async Task GetWorkingHours()
        {
            var date = SelectedDate;
            var result = await ReservationService.GetFacilityWorkingHours(FacilityExternalId, date);
            await ControlServiceResult(result, true);
            // The hours of a day no longer chosen (an answer that came late) are not shown.
            if (result.Success && date == SelectedDate)
                WorkingHours.AddRange(result.Data, forceClear: true);
        }
    }
}
