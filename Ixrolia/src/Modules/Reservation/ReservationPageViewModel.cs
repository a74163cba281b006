/*
 * Loads the bookings when built and refills the same collection on each success.
 * NewReservationCommand asks the server for booking permission before anything opens.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using Ixrolia.Core.ViewModel;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Reservation
{
    /// <summary>
    /// The user's upcoming bookings with their status; a new booking starts from the facilities
    /// when the site allows the user to book, else the server's reason is shown.
    /// </summary>
    public class ReservationPageViewModel : BaseViewModel
    {
        private readonly IReservationService ReservationService;
        private ObservableRangeCollection<ReservationDto> _reservations;
        private bool _hasReservation;

        public ObservableRangeCollection<ReservationDto> Reservations
        {
            get { return _reservations; }
            set { SetProperty(ref _reservations, value); }
        }

        public bool HasReservation
        {
            get { return _hasReservation; }
            set { SetProperty(ref _hasReservation, value); }
        }

        public ICommand NewReservationCommand { get; set; }

        public ReservationPageViewModel(IReservationService service)
        {
            ReservationService = service;
            Reservations = new ObservableRangeCollection<ReservationDto>();
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, GetReservations);
        }

        protected override void InitCommands()
        {
            // The permission check runs as a partial load, so the server is asked on every tap.
            NewReservationCommand = new CustomCommand(async () => await LoadPartialData(true, CheckPermission));
        }

        public async Task GetReservations()
        {
            // The collection is only touched on success, so a failed reload keeps the previous
            // list and HasReservation.
            var result = await ReservationService.GetReservations(false);
            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // forceClear swaps the contents but keeps the collection instance the page is
                // bound to.
                Reservations.AddRange(result.Data, forceClear: true);
                // HasReservation is set from the refilled list.
                HasReservation = Reservations.Any();
            }
        }

        private async Task CheckPermission()
        {
            var result = await ReservationService.GetReservationPermission();
            await ControlServiceResult(result, true);
            // A failure has already shown its message; a success with no data does nothing.
            if (!result.Success || result.Data == null) return;

            if (result.Data.CanCreateReservation)
                await NavigationManager.NavigateTo(new FacilitiesPage());
            else
                await DialogManager.ShowInformationPopup(DialogType.Warning, result.Data.Message);
        }
    }
}
