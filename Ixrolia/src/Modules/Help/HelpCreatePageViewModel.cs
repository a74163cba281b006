/*
 * Backs the form that creates a help request or, given an id, updates one. Construction wires the
 * commands and starts Init. Init, through LoadInitData, loads the profile name shown on the form
 * and, for an update, puts the stored title and message into the Help object the form binds. Save
 * validates both fields and requires the two consent boxes only for a new request. It then calls
 * CreateHelp or UpdateHelp and, on success, goes to the user's board. The two text commands fetch
 * the privacy or agreement text and show it in a popup.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Validation;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Help
{
    /// <summary>
    /// Asks the neighbours for help, or edits the user's request when it has an id; a new request
    /// needs the privacy text read and the board's terms accepted.
    /// </summary>
    public class HelpCreatePageViewModel : BaseViewModel
    {
        private readonly IHelpService _helpService;
        private readonly string _id;
        private bool _isPrivacyPolicySelected;
        private bool _isAgreementSelected;

        public HelpDto Help { get; } = new HelpDto();
        public ValidatableProperty<string> ProfileName { get; } = new ValidatableProperty<string>(false);
        /// <summary>
        /// A null id means a new request; the one-argument constructor passes null.
        /// </summary>
        public bool IsUpdate => _id != null;
        public string ButtonText => IsUpdate ? AppResources.Upgrade : AppResources.Publish;
        public bool IsPrivacyPolicySelected { get => _isPrivacyPolicySelected; set => SetProperty(ref _isPrivacyPolicySelected, value); }
        public bool IsAgreementSelected { get => _isAgreementSelected; set => SetProperty(ref _isAgreementSelected, value); }

        public ICommand ShowPrivacyPolicyPopupCommand { get; set; }
        public ICommand ShowAgreementPopupCommand { get; set; }
        public ICommand SaveCommand { get; set; }

        public HelpCreatePageViewModel(IHelpService helpService) : this(null, helpService)
        {
        }

        public HelpCreatePageViewModel(string id, IHelpService helpService)
        {
            _helpService = helpService;
            _id = id;
            InitCommands();
            // Init is async void, so the constructor returns before the data arrives; the commands
            // exist by then because InitCommands runs first.
            Init();
        }

        public override async void Init()
        {
            await LoadInitData(true, LoadProfileName, LoadHelp);
        }

        protected override void InitCommands()
        {
            // GetPrivacyPolicyText's task is started inside the LoadPartialData lambda and awaited
            // in ShowText, so the fetch and the popup both fall under the busy state.
            ShowPrivacyPolicyPopupCommand = new CustomCommand(async () => await LoadPartialData(true, () => ShowText(_helpService.GetPrivacyPolicyText())));
            ShowAgreementPopupCommand = new CustomCommand(async () => await LoadPartialData(true, () => ShowText(_helpService.GetAgreementText())));
            SaveCommand = new CustomCommand(async () => await LoadPartialData(true, Save));
        }

        private async Task LoadProfileName()
        {
            var result = await _helpService.GetProfileName();
            await ControlServiceResult(result, true);
            if (result.Success)
                ProfileName.Value = result.Data;
        }

        private async Task LoadHelp()
        {
            // A new request has nothing to load; Help keeps its empty fields.
            if (!IsUpdate)
                return;

            var result = await _helpService.GetHelp(_id);
            await ControlServiceResult(result, true);
            if (result.Success)
            {
                Help.InternalTitle.Value = result.Data.Title;
                Help.InternalMessage.Value = result.Data.Message;
            }
        }

        private async Task ShowText(Task<Core.Service.ServiceResult<string>> text)
        {
            var result = await text;
            await ControlServiceResult(result, true);
            if (result.Success)
                await DialogManager.ShowInformationPopup(DialogType.Custom, result.Data);
        }

        private async Task Save()
        {
            // The title is validated into a variable first so the || cannot skip it, and both
            // fields show their messages even when the message fails.
            var isTitleValid = Help.InternalTitle.Validate();
            if (!Help.InternalMessage.Validate() || !isTitleValid)
                return;

            // Updates skip the consent check; a new request with either box unticked stops here
            // with a warning toast.
            if (!IsUpdate && (!IsPrivacyPolicySelected || !IsAgreementSelected))
            {
                DialogManager.ShowToast(AppResources.ConfirmUserAgreement, TimeSpan.FromSeconds(3), ToastType.Warning);
                return;
            }

            // The id chooses the call: UpdateHelp with the id, otherwise CreateHelp. Both send
            // Help, which serialises only Title and Message.
            var result = IsUpdate ? await _helpService.UpdateHelp(_id, Help) : await _helpService.CreateHelp(Help);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            DialogManager.ShowToast(IsUpdate ? AppResources.PostUpdatedSuccessfully : AppResources.PostCreatedSuccessfully, TimeSpan.FromSeconds(3));
            // After a successful save both modes land on my board.
            await NavigationManager.NavigateToMyBoard();
        }
    }
}
