/*
 * Shows a list of facilities and lets the user read a facility's description or start a
 * reservation for it. The constructor stores the reservation service and calls Init, which builds
 * both commands, creates an empty Facilities collection and then hands GetData to LoadInitData.
 * GetData asks the service for up to 20 facilities from offset 0. On success it sets HasNoFacility
 * and EndOfPage and replaces the collection's contents. Both commands take the tapped FacilityDto
 * as their parameter.
 */
using MvvmHelpers;
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.Modules.Reservation
{
    public class FacilitiesPageViewModel : BaseViewModel
    {
        ObservableRangeCollection<FacilityDto> _facilities;
        private readonly IReservationService ReservationService;

        public ObservableRangeCollection<FacilityDto> Facilities
        {
            get { return _facilities; }
            set
            {
                SetProperty(ref _facilities, value);
            }
        }
        
        bool _hasNoFacility;

        public bool HasNoFacility
        {
            get { return _hasNoFacility; }
            set
            {
                SetProperty(ref _hasNoFacility, value);
            }
        }

        public ICommand DescriptionTappedCommand { get; set; }
        public ICommand CreateReservationCommand { get; set; }

        public FacilitiesPageViewModel(IReservationService service)
        {
            // Assigned before Init runs, because GetData reads it.
            ReservationService = service;
            Init();
        }

        protected override void InitCommands()
        {
            DescriptionTappedCommand = new CustomCommand(async e =>
                {
                    // A parameter that is not a FacilityDto becomes null here, so the tap is
                    // ignored.
                    var facility = e as FacilityDto;
                    if (facility != null)
                    {
                        await DialogManager.ShowCustomInformationPopup(new Partials.DescriptionPopup { Text = facility.Description });
                    }
                });

            CreateReservationCommand = new CustomCommand(async e =>
            {
                var facility = e as FacilityDto;
                if (facility != null)
                {
                    // The calendar page receives only the facility's ExternalId.
                    await NavigationManager.NavigateTo(new ReservationCalendarPage(facility.ExternalId));
                }
            });
        }
        public override async void Init()
        {
            InitCommands();
            // Created before loading because GetData adds to this collection rather than assigning
            // a new one.
            Facilities = new ObservableRangeCollection<FacilityDto>();

            await LoadInitData(true, GetData);
        }

        public async Task GetData()
        {
            var result = await ReservationService.GetFacilities(20, 0);

            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // True when the data is null or empty.
                HasNoFacility = result.Data == null || !result.Data.Any();
                // Fewer items than a full page means there are no more pages; for example, 12
                // items against a TakeCount of 20 sets EndOfPage.
                if (result.Data != null && result.Data.Count < TakeCount) EndOfPage = true;
                // forceClear: true replaces rather than appends, so calling this again does not
                // duplicate entries.
                Facilities.AddRange(result.Data, forceClear: true);
            }
        }
    }
}
