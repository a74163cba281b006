/*
 * Holds one campaign's detail for its page. Init loads the detail through the service, using the
 * external id given at construction, and IsApplied is derived from the loaded status. ApplyCommand
 * pushes the registration page for the same id. Because the page calls Init on each appearance,
 * the detail is fetched again when the user comes back.
 */
using System.Windows.Input;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.SpecialOffers
{
    /// <summary>
    /// A campaign's detail; one not applied for yet opens its application form.
    /// </summary>
    public class CampaignDetailPageViewModel : BaseViewModel
    {
        private readonly string _campaignExternalId;
        private readonly ISpecialOfferService _service;
        private CampaignDetailDto _campaign;

        public CampaignDetailPageViewModel(string campaignExternalId, ISpecialOfferService service)
        {
            _campaignExternalId = campaignExternalId;
            _service = service;
            InitCommands();
        }

        public CampaignDetailDto Campaign
        {
            get => _campaign;
            set
            {
                SetProperty(ref _campaign, value);
                // IsApplied is computed from Campaign, so its change is raised here too. Without
                // this, bindings on IsApplied would keep the old value.
                OnPropertyChanged(nameof(IsApplied));
            }
        }

        /// <summary>
        /// False until a detail is loaded, because a null Campaign yields a null status.
        /// </summary>
        public bool IsApplied => Campaign?.Status == CampaignStatus.Used;

        public ICommand ApplyCommand { get; set; }

        public override async void Init()
        {
            await LoadInitData(true, async () =>
            {
                var result = await _service.GetCampaignDetail(_campaignExternalId);
                // On a failed result, Campaign is left as it was.
                await ControlServiceResult(result, true);
                if (result.Success)
                    Campaign = result.Data;
            });
        }

        protected override void InitCommands()
        {
            // Only the id is passed on: the registration page loads its own form for it.
            ApplyCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new CampaignRegisterPage(_campaignExternalId)));
        }
    }
}
