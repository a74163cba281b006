/*
 * Drives the new-request form. Init loads units, types, departments and sections through GetLevel,
 * which passes a list to its setter only on success with data. The selection setters write into
 * Ticket's Internal properties. A change to a level clears the levels below it and starts loading
 * the next one. SaveCommand validates Ticket, copies the values into its posted fields and then
 * calls CreateTicket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Service;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Ticket.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Ticket
{
    /// <summary>
    /// A new request: the unit (the first one chosen), the type and, under it, up to three levels of
    /// demand type, each level loaded for the one chosen above it; the department and the section
    /// on Velledor sites; the title and the description.
    /// </summary>
    public class TicketCreatePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Picker sources stay null until their load succeeds. The demand-type lists are set back
        /// to null whenever the level above them changes.
        /// </summary>
        private List<KeyValueDto> _apartments, _types, _demandTypes, _subDemandTypes, _secondSubDemandTypes, _departments, _areas;
        public List<KeyValueDto> Apartments { get => _apartments; set => SetProperty(ref _apartments, value); }
        public List<KeyValueDto> Types { get => _types; set => SetProperty(ref _types, value); }
        public List<KeyValueDto> DemandTypes { get => _demandTypes; set => SetProperty(ref _demandTypes, value); }
        public List<KeyValueDto> SubDemandTypes { get => _subDemandTypes; set => SetProperty(ref _subDemandTypes, value); }
        public List<KeyValueDto> SecondSubDemandTypes { get => _secondSubDemandTypes; set => SetProperty(ref _secondSubDemandTypes, value); }
        public List<KeyValueDto> Departments { get => _departments; set => SetProperty(ref _departments, value); }
        public List<KeyValueDto> Areas { get => _areas; set => SetProperty(ref _areas, value); }

        private KeyValueDto _selectedApartment, _selectedType, _selectedDemandType, _selectedSubDemandType, _selectedSecondSubDemandType;

        public KeyValueDto SelectedApartment
        {
            get => _selectedApartment;
            set
            {
                SetProperty(ref _selectedApartment, value);
                // Clearing the unit stores 0 rather than keeping the old id.
                Ticket.InternalApartmentId.Value = value?.Id ?? 0;
            }
        }

        /// <summary>
        /// Choosing another type, or demand type, empties the levels below it and loads the next.
        /// </summary>
        public KeyValueDto SelectedType
        {
            get => _selectedType;
            set
            {
                // When SetProperty returns false the setter stops here, so the lower levels are
                // neither cleared nor reloaded.
                if (!SetProperty(ref _selectedType, value))
                    return;
                Ticket.InternalTypeId.Value = value?.Id ?? 0;
                // Nulling the child runs its setter, which clears its own child in turn. With all
                // four levels chosen, picking a new type clears the demand type, which clears the
                // sub level, which clears the second sub level, and each step empties its list.
                SelectedDemandType = null;
                DemandTypes = null;
                if (value != null)
                    LoadPartialData(false, () => GetLevel(() => Service.GetDemandTypes(value.Id), list => DemandTypes = list));
            }
        }

        public KeyValueDto SelectedDemandType
        {
            get => _selectedDemandType;
            set
            {
                if (!SetProperty(ref _selectedDemandType, value))
                    return;
                // The demand levels store ExternalId strings, while the unit and the type store
                // int Ids.
                Ticket.InternalDemandTypeId.Value = value?.ExternalId;
                SelectedSubDemandType = null;
                SubDemandTypes = null;
                if (value != null)
                    LoadPartialData(false, () => GetLevel(() => Service.GetSubDemandTypes(value.ExternalId), list => SubDemandTypes = list));
            }
        }

        public KeyValueDto SelectedSubDemandType
        {
            get => _selectedSubDemandType;
            set
            {
                if (!SetProperty(ref _selectedSubDemandType, value))
                    return;
                Ticket.InternalSubDemandTypeId.Value = value?.ExternalId;
                SelectedSecondSubDemandType = null;
                SecondSubDemandTypes = null;
                if (value != null)
                    LoadPartialData(false, () => GetLevel(() => Service.GetSecondSubDemandTypes(value.ExternalId), list => SecondSubDemandTypes = list));
            }
        }

        public KeyValueDto SelectedSecondSubDemandType
        {
            get => _selectedSecondSubDemandType;
            set
            {
                // The last level has no early return because nothing below it depends on it.
                SetProperty(ref _selectedSecondSubDemandType, value);
                Ticket.InternalSecondSubDemandTypeId.Value = value?.ExternalId;
            }
        }

        /// <summary>
        /// A single instance backs the whole form, so bindings to its Internal properties keep
        /// pointing at the values that are saved.
        /// </summary>
        public TicketCreateDto Ticket { get; } = new TicketCreateDto();

        /// <summary>
        /// This is read afresh each time, and a null current site gives false.
        /// </summary>
        public bool IsVelledor => LoginProvider.GetCurrentSite()?.Application == ApplicationType.Velledor;

        public ICommand SaveCommand { get; set; }

        private readonly ITicketService Service;

        public TicketCreatePageViewModel(ITicketService service)
        {
            Service = service;
            // Commands are built before Init starts; Init is async void and is not awaited here.
            InitCommands();
            Init();
        }

        public override async void Init()
        {
            // An empty unit list makes FirstOrDefault return null, which leaves the apartment id
            // at 0 so the unit rule can flag it.
            await LoadInitData(true,
                () => GetLevel(Service.GetApartments, list => { Apartments = list; SelectedApartment = list.FirstOrDefault(); }),
                () => GetLevel(Service.GetTypes, list => Types = list),
                () => GetLevel(Service.GetDepartments, list => Departments = list),
                () => GetLevel(Service.GetAreas, list => Areas = list));
        }

        protected override void InitCommands()
        {
            SaveCommand = new CustomCommand(async () =>
            {
                // The event is tracked before validation, so invalid attempts are counted too.
                AnalyticsHelper.TrackAppEvent(EventCategory.TicketCreate);
                if (!Ticket.IsValid())
                    return;
                // This must run before CreateTicket because only the plain properties are
                // serialized; the Internal ones are JsonIgnore.
                Ticket.FillPostValues();
                await LoadPartialData(true, CreateTicket);
            });
        }

        private async Task GetLevel(Func<Task<ServiceResult<List<KeyValueDto>>>> load, Action<List<KeyValueDto>> show)
        {
            var result = await load();
            await ControlServiceResult(result, true);
            // A successful result with null data leaves the current list unchanged.
            if (result.Success && result.Data != null)
                show(result.Data);
        }

        /// <summary>
        /// Once the request is kept, the form closes and the list it came from shows the toast.
        /// </summary>
        public async Task CreateTicket()
        {
            var result = await Service.CreateTicket(Ticket);
            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // The toast is shown only after the call succeeds; on failure the form stays open
                // with its values.
                NavigationManager.GoBack();
                DialogManager.ShowToast(AppResources.RequestCreated, TimeSpan.FromSeconds(3), ToastType.Success);
            }
        }
    }
}
