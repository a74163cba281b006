/*
 * Loads the data of the special offers tab and provides the commands that lead away from it. The
 * constructor creates the commands and then starts Init, which hands six loaders to LoadInitData:
 * the membership status, the external service, and four campaign lists, one per CampaignType. Each
 * campaign loader writes its list through a bindable property, and a failed request gives an empty
 * list instead. The external service is kept in a plain field, so HasExternalService is announced
 * by hand once it arrives, and ExternalServiceCommand opens that field's URL.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.DependencyServices;
using Ixrolia.Helper;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Utility;
using Xamarin.Essentials;

namespace Ixrolia.Modules.SpecialOffers
{
    /// <summary>
    /// The "Special for you" tab: the VelledorLife membership, the campaigns of the month, the
    /// member's privileges, the partner insurance service and, with their permissions, the
    /// insurance and concierge offers.
    /// </summary>
    public class SpecialOffersPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The source of all the data on the tab, set once in the constructor.
        /// </summary>
        private readonly ISpecialOfferService _service;
        private VelledorLifeStatusDto _velledorLifeStatus;
        private List<CampaignDto> _campaignsOfTheMonth;
        private List<CampaignDto> _campaigns;
        private List<CampaignDto> _insurances;
        private List<CampaignDto> _concierges;
        /// <summary>
        /// This is assigned only when the request succeeds, so it stays null after a failure and
        /// HasExternalService stays false.
        /// </summary>
        private ExternalServiceDto _externalService;

        public SpecialOffersPageViewModel(ISpecialOfferService service)
        {
            _service = service;
            InitCommands();
            Init();
        }

        public VelledorLifeStatusDto VelledorLifeStatus { get => _velledorLifeStatus; set => SetProperty(ref _velledorLifeStatus, value); }
        public List<CampaignDto> CampaignsOfTheMonth { get => _campaignsOfTheMonth; set => SetProperty(ref _campaignsOfTheMonth, value); }
        public List<CampaignDto> Campaigns { get => _campaigns; set => SetProperty(ref _campaigns, value); }
        public List<CampaignDto> Insurances { get => _insurances; set => SetProperty(ref _insurances, value); }
        public List<CampaignDto> Concierges { get => _concierges; set => SetProperty(ref _concierges, value); }
        /// <summary>
        /// This is true only when a service was loaded and its URL is non-empty; a null service, a
        /// null URL or an empty URL each give false.
        /// </summary>
        public bool HasExternalService => !string.IsNullOrEmpty(_externalService?.Url);

        /// <summary>
        /// The VelledorLife sign-up page is not in the first commit, so "Discover now" has nothing
        /// to open yet.
        /// </summary>
        public ICommand VelledorLifeCommand { get; set; }
        public ICommand CampaignOfTheMonthDetailCommand { get; set; }
        public ICommand CampaignsCommand { get; set; }
        public ICommand InsurancesCommand { get; set; }
        public ICommand ConciergesCommand { get; set; }
        public ICommand ExternalServiceCommand { get; set; }

        public override async void Init()
        {
            // The first argument is passed as true. The four lambdas assign through the
            // properties, so each list raises its own change notification when it arrives.
            await LoadInitData(true, GetVelledorLifeStatus, GetExternalService,
                async () => CampaignsOfTheMonth = await GetCampaigns(CampaignType.CampaignOfTheMonth),
                async () => Campaigns = await GetCampaigns(CampaignType.Campaign, includeCampaignOfTheMonth: false),
                async () => Insurances = await GetCampaigns(CampaignType.Insurance),
                async () => Concierges = await GetCampaigns(CampaignType.Concierge));
        }

        protected override void InitCommands()
        {
            CampaignOfTheMonthDetailCommand = new CustomCommand(async (e) =>
            {
                // Any parameter that is not a CampaignDto is ignored, so nothing is tracked and no
                // page is opened.
                if (e is CampaignDto campaign)
                {
                    // The event is tracked before the navigation is awaited, so it is recorded
                    // whatever the navigation then does.
                    AnalyticsHelper.TrackAppEvent(EventCategory.CampaignOfTheMonth);
                    await NavigationManager.NavigateTo(new CampaignDetailPage(campaign.ExternalId));
                }
            });
            // This command and the next two open the same CampaignsPage type and differ only in
            // the CampaignType they pass.
            CampaignsCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new CampaignsPage(CampaignType.Campaign)));
            InsurancesCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new CampaignsPage(CampaignType.Insurance)));
            ConciergesCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new CampaignsPage(CampaignType.Concierge)));
            // The URL is read when the command runs, not when it is created, so it sees the
            // service that was loaded after construction.
            ExternalServiceCommand = new CustomCommand(async () => await Launcher.OpenAsync(_externalService.Url));
        }

        private async Task GetVelledorLifeStatus()
        {
            var result = await _service.GetVelledorLifeStatus();
            // The result is passed to ControlServiceResult before Success is checked, and the
            // status is kept only on success.
            await ControlServiceResult(result, true);
            if (result.Success)
                VelledorLifeStatus = result.Data;
        }

        private async Task GetExternalService()
        {
            var result = await _service.GetExternalServices();
            // Unlike the status loader, this one does not call ControlServiceResult, and a failed
            // request leaves the field as it was.
            if (result.Success)
            {
                _externalService = result.Data;
                // HasExternalService is computed from the field and not stored, so its change must
                // be raised here for bindings to re-read it.
                OnPropertyChanged(nameof(HasExternalService));
            }
        }

        private async Task<List<CampaignDto>> GetCampaigns(CampaignType type, bool includeCampaignOfTheMonth = true)
        {
            // The flag is passed on unchanged. Only the Campaigns loader passes false, which asks
            // the service to leave out the campaigns of the month because they have their own
            // list.
            var result = await _service.GetCampaigns(type, includeCampaignOfTheMonth: includeCampaignOfTheMonth);
            // A failed request gives a new empty list, so after loading the bound lists are empty
            // rather than null.
            return result.Success ? result.Data : new List<CampaignDto>();
        }
    }
}
