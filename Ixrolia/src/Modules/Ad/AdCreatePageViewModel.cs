/*
 * Backs the ad form. A single LoadInitData call, started from the constructor, loads the category
 * and sale-type lists, the currency, the profile name and, when an id was given, the ad to edit.
 * The controls edit the AdDto held in Ad. Next validates it and demands both consent flags only
 * for a new ad. It then copies in the profile name and currency and opens the preview with that
 * same AdDto. The two popup commands fetch a text from the help service and show it in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Service;
using Ixrolia.Core.Validation;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Ad
{
    /// <summary>
    /// The ad form, new or (with an id) the user's ad to edit; Next checks it and shows its
    /// preview, where it is published. A new ad needs the privacy text read and the board's terms
    /// accepted.
    /// </summary>
    public class AdCreatePageViewModel : BaseViewModel
    {
        private readonly IAdService _adService;
        private readonly ISiteBoardService _siteBoardService;
        private readonly IHelpService _helpService;
        /// <summary>
        /// Null for a new ad; IsUpdate and PageTitle derive from it, and being readonly it cannot
        /// change after construction.
        /// </summary>
        private readonly string _id;
        /// <summary>
        /// Starts as an empty AdDto so a new ad has an object for the form to fill; editing
        /// replaces it with the loaded ad.
        /// </summary>
        private AdDto _ad = new AdDto();
        private List<KeyValueDto> _categories;
        private List<KeyValueDto> _salesTypes;
        private string _currency;
        private bool _isPrivacyPolicySelected;
        private bool _isAgreementSelected;

        public AdDto Ad { get => _ad; set => SetProperty(ref _ad, value); }
        public List<KeyValueDto> Categories { get => _categories; set => SetProperty(ref _categories, value); }
        public List<KeyValueDto> SalesTypes { get => _salesTypes; set => SetProperty(ref _salesTypes, value); }
        /// <summary>
        /// Computed with no backing field, so LoadCurrency raises its change by hand; while
        /// _currency is null the parentheses stay empty.
        /// </summary>
        public string PriceTitle => $"{AppResources.Price} ({_currency})";
        public ValidatableProperty<string> ProfileName { get; } = new ValidatableProperty<string>(false);
        public bool IsUpdate => _id != null;
        public string PageTitle => IsUpdate ? AppResources.UpdateAd : AppResources.NewAdvertisement;
        public bool IsPrivacyPolicySelected { get => _isPrivacyPolicySelected; set => SetProperty(ref _isPrivacyPolicySelected, value); }
        public bool IsAgreementSelected { get => _isAgreementSelected; set => SetProperty(ref _isAgreementSelected, value); }

        public ICommand NextCommand { get; set; }
        public ICommand ShowPrivacyPolicyPopupCommand { get; set; }
        public ICommand ShowAgreementPopupCommand { get; set; }

        /// <summary>
        /// Chains with a null id, so this constructor always gives the new-ad form.
        /// </summary>
        public AdCreatePageViewModel(IAdService adService, ISiteBoardService siteBoardService, IHelpService helpService)
            : this(null, adService, siteBoardService, helpService)
        {
        }

        public AdCreatePageViewModel(string id, IAdService adService, ISiteBoardService siteBoardService, IHelpService helpService)
        {
            _adService = adService;
            _siteBoardService = siteBoardService;
            _helpService = helpService;
            _id = id;
            InitCommands();
            // InitCommands runs first so the commands exist before loading begins; Init is async
            // void, so the constructor returns before any data arrives.
            Init();
        }

        public override async void Init()
        {
            // LoadAd is passed even for a new ad and simply returns at once there.
            await LoadInitData(true, LoadCategories, LoadSalesTypes, LoadCurrency, LoadProfileName, LoadAd);
        }

        protected override void InitCommands()
        {
            NextCommand = new CustomCommand(async () => await Next());
            // The help service call runs inside the lambda, and the task it returns is handed to
            // ShowText to await and check.
            ShowPrivacyPolicyPopupCommand = new CustomCommand(async () => await LoadPartialData(true, () => ShowText(_helpService.GetPrivacyPolicyText())));
            ShowAgreementPopupCommand = new CustomCommand(async () => await LoadPartialData(true, () => ShowText(_helpService.GetAgreementText())));
        }

        private async Task LoadCategories()
        {
            var result = await _siteBoardService.GetAdCategories(true);
            await ControlServiceResult(result, true);
            if (result.Success)
                Categories = result.Data;
        }

        private async Task LoadSalesTypes()
        {
            var result = await _adService.GetSalesTypes(true);
            await ControlServiceResult(result, true);
            if (result.Success)
                SalesTypes = result.Data;
        }

        private async Task LoadCurrency()
        {
            var result = await _adService.GetCurrency();
            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // A null Data leaves _currency null, so the price title shows empty parentheses.
                _currency = result.Data?.Currency;
                // The bound title reads _currency only when asked, so the binding is told to read
                // it again here.
                OnPropertyChanged(nameof(PriceTitle));
            }
        }

        private async Task LoadProfileName()
        {
            var result = await _helpService.GetProfileName();
            await ControlServiceResult(result, true);
            if (result.Success)
                ProfileName.Value = result.Data;
        }

        private async Task LoadAd()
        {
            if (!IsUpdate)
                return;

            var result = await _adService.GetAd(_id);
            await ControlServiceResult(result, true);
            if (result.Success)
            {
                // FillForm runs before the assignment, so the form's bindings only see the ad once
                // it has been prepared.
                result.Data.FillForm();
                Ad = result.Data;
            }
        }

        private async Task ShowText(Task<ServiceResult<string>> text)
        {
            var result = await text;
            await ControlServiceResult(result, true);
            if (result.Success)
                await DialogManager.ShowInformationPopup(DialogType.Custom, result.Data);
        }

        private async Task Next()
        {
            // An invalid form stops here with no toast, and the consent check is never reached.
            if (!Ad.ValidateForm())
                return;

            // Editing skips the consent check, matching the page, which hides both consent
            // checkboxes when IsUpdate is true.
            if (!IsUpdate && (!IsPrivacyPolicySelected || !IsAgreementSelected))
            {
                DialogManager.ShowToast(AppResources.ConfirmUserAgreement, TimeSpan.FromSeconds(3), ToastType.Warning);
                return;
            }

            Ad.ProfileName = ProfileName.Value;
            // ??= keeps a currency the ad already has and fills only a missing one from the loaded
            // value.
            Ad.Currency ??= _currency;
            // The same AdDto instance goes to the preview, together with IsUpdate, which decides
            // there between updating and creating.
            await NavigationManager.NavigateTo(new AdPreviewPage(Ad, IsUpdate));
        }
    }
}
