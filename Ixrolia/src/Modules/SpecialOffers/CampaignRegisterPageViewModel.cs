/*
 * Drives the campaign application form. The constructor wires RegisterCommand and starts Init,
 * which fetches the form for the campaign id, attaches the required-field rules and publishes it
 * as Campaign. RegisterCommand requires a loaded form and no load in progress. It then validates
 * every field the form lists plus the privacy tick, copies the consent tick into the form and
 * posts it through JoinCampaign. On success it goes back and shows the server's message.
 */
using System;
using System.Windows.Input;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.SpecialOffers
{
    /// <summary>
    /// Applies to a campaign with the fields its form asks for; concierge requests add a note. The
    /// privacy notice must be ticked; the commercial-message consent goes with the application.
    /// </summary>
    public class CampaignRegisterPageViewModel : BaseViewModel
    {
        private readonly string _campaignExternalId;
        private readonly ISpecialOfferService _service;
        private CampaignFormDto _campaign;
        private bool _isPrivacyPolicySelected;
        private bool _isMailPermissionSelected;

        public CampaignRegisterPageViewModel(string campaignExternalId, ISpecialOfferService service)
        {
            _campaignExternalId = campaignExternalId;
            _service = service;
            InitCommands();
            // Init runs from the constructor, so the form is fetched as soon as the view model is
            // built.
            Init();
        }

        public CampaignFormDto Campaign
        {
            get => _campaign;
            set
            {
                SetProperty(ref _campaign, value);
                // IsConcierge reads Campaign.Type, so its change is raised alongside Campaign.
                OnPropertyChanged(nameof(IsConcierge));
            }
        }

        public string PageTitle => AppResources.ApplyNow;
        public string ButtonText => AppResources.ApplyNow;
        public string CampaignNote => AppResources.ReadMyPrivilegesClarificationText;
        public string CampaignMailPermission => AppResources.AcceptCommercialMessages;
        public bool IsConcierge => Campaign?.Type == CampaignType.Concierge;
        public bool IsPrivacyPolicySelected { get => _isPrivacyPolicySelected; set => SetProperty(ref _isPrivacyPolicySelected, value); }
        public bool IsMailPermissionSelected { get => _isMailPermissionSelected; set => SetProperty(ref _isMailPermissionSelected, value); }

        public ICommand RegisterCommand { get; set; }

        public override async void Init()
        {
            await LoadInitData(true, async () =>
            {
                var result = await _service.GetCampaignForm(_campaignExternalId);
                await ControlServiceResult(result, true);
                if (!result.Success)
                    return;

                // Rules are attached before Campaign is set, so the bound fields already carry
                // them when the page binds. AddValidations appends rules, so it runs once per
                // loaded form.
                result.Data.AddValidations();
                Campaign = result.Data;
            });
        }

        protected override void InitCommands()
        {
            RegisterCommand = new CustomCommand(async () =>
            {
                // Taps are ignored until the form arrives and while IsDataLoading is set.
                if (Campaign == null || IsDataLoading)
                    return;

                // ValidateFields is evaluated first and always runs, so field messages appear even
                // when the privacy box is also unticked. An unticked privacy box alone still shows
                // the toast.
                if (!Campaign.ValidateFields() || !IsPrivacyPolicySelected)
                {
                    DialogManager.ShowToast(AppResources.MandatoryField, TimeSpan.FromSeconds(3), ToastType.Warning);
                    return;
                }

                // The consent lives on the view model and is copied in only now. HasMailPermission
                // is not JsonIgnore'd, so it is posted with the form.
                Campaign.HasMailPermission = IsMailPermissionSelected;
                await LoadPartialData(true, async () =>
                {
                    var result = await _service.JoinCampaign(Campaign);
                    await ControlServiceResult(result, true);
                    if (!result.Success)
                        return;

                    // Back first, so the toast shows on the campaign's detail.
                    NavigationManager.GoBack();
                    DialogManager.ShowToast(result.Data?.Message, TimeSpan.FromSeconds(3), ToastType.Success);
                });
            });
        }
    }
}
