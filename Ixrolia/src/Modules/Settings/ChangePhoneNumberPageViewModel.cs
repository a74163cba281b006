/*
 * Collects a new mobile number and starts its verification. On load, the phone masks are fetched
 * and the first one becomes the selected country, which sets the input mask and the code field.
 * Each change to the typed number or to the country recomputes IsPhoneNumberChanged, which gates
 * the command. The command validates both fields and runs a preflight check on the full
 * credential. It then asks for a code for a phone update, with the credential id and the
 * subscription choice. On success it opens the verification page with the same request and the
 * return page type.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Validation;
using Ixrolia.Helper;
using Ixrolia.Modules.Search;
using Ixrolia.Modules.Search.Models;
using Ixrolia.Modules.Verification;
using Ixrolia.Modules.Verification.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Settings
{
    /// <summary>
    /// Adds the user's mobile number (no id) or changes it (the credential's id): the number is
    /// checked, a code is sent to it, and the verification page confirms it with that code and
    /// then returns to returnPageType.
    /// </summary>
    public class ChangePhoneNumberPageViewModel : BaseViewModel
    {
        private readonly Type _returnPageType;
        private readonly ISearchService _searchService;
        private readonly IVerificationService _verificationService;
        private PhoneMaskDto _selectedPhoneMask;
        private string _mask;
        private bool _applySmsEmailSubscription;
        private bool _isPhoneNumberChanged;

        public ChangePhoneNumberPageViewModel(int? id, Type returnPageType, ISearchService searchService, IVerificationService verificationService)
        {
            CredentialId = id;
            _returnPageType = returnPageType;
            _searchService = searchService;
            _verificationService = verificationService;
            InternalSelectedPhoneMask = new ValidatableProperty<string>();
            // Fires on each edit, so IsPhoneNumberChanged follows the typing.
            InternalPhoneNumber = new ValidatableProperty<string> { ValueChangedCallBack = _ => UpdateIsPhoneNumberChanged() };
            InitCommands();
            Init();
        }

        public int? CredentialId { get; }

        public PhoneMaskDto SelectedPhoneMask
        {
            get => _selectedPhoneMask;
            set
            {
                // SetProperty returns false when the value is unchanged, and then the mask and
                // code are left as they are.
                if (!SetProperty(ref _selectedPhoneMask, value))
                    return;

                Mask = value?.Mask;
                // The code is copied into a validatable property so the command can check that a
                // country was chosen.
                InternalSelectedPhoneMask.Value = value?.Code;
                UpdateIsPhoneNumberChanged();
            }
        }

        public ValidatableProperty<string> InternalSelectedPhoneMask { get; }

        public string Mask { get => _mask; set => SetProperty(ref _mask, value); }

        public ValidatableProperty<string> InternalPhoneNumber { get; }

        public bool ApplySmsEmailSubscription { get => _applySmsEmailSubscription; set => SetProperty(ref _applySmsEmailSubscription, value); }

        public bool IsPhoneNumberChanged { get => _isPhoneNumberChanged; set => SetProperty(ref _isPhoneNumberChanged, value); }

        public ICommand SendVerificationCodeCommand { get; set; }

        /// <summary>
        /// The number as the server takes it: the country code and the digits typed.
        /// </summary>
        private string Credential => SelectedPhoneMask?.Code + Digits(InternalPhoneNumber.Value);

        /// <summary>
        /// Keeps only digit characters, and null gives an empty string; "(532) 111-22 33" becomes
        /// "5321112233".
        /// </summary>
        private static string Digits(string text) => new string((text ?? string.Empty).Where(char.IsDigit).ToArray());

        public override async void Init()
        {
            // Init is async void, so the load runs after the constructor returns; until the masks
            // arrive, SelectedPhoneMask is null and Credential is only the digits.
            await LoadInitData(true, GetPhoneMasks);
        }

        private async Task GetPhoneMasks()
        {
            var result = await _searchService.GetPhoneMasks();
            await ControlServiceResult(result, showMessageIfFail: true);
            // An empty list or null Data leaves the selection null.
            if (result.Success)
                SelectedPhoneMask = result.Data?.FirstOrDefault();
        }

        /// <summary>
        /// A number was typed and it isn't the user's number already.
        /// </summary>
        private void UpdateIsPhoneNumberChanged()
        {
            var typed = Digits(InternalPhoneNumber.Value);
            var current = Digits(LoginProvider.GetUser()?.PhoneNumber);
            // Both forms are compared with the stored number. With code "90", typed "5321112233"
            // and stored "905321112233", typed differs from current but Credential equals it, so
            // the result is false.
            IsPhoneNumberChanged = typed.Length > 0 && typed != current && Credential != current;
        }

        protected override void InitCommands()
        {
            SendVerificationCodeCommand = new CustomCommand(async () =>
            {
                // The single | makes both fields validate and show their messages; the || then
                // stops if the number is not new.
                if (!InternalSelectedPhoneMask.Validate() | !InternalPhoneNumber.Validate() || !IsPhoneNumberChanged)
                    return;

                await LoadPartialData(true, async () =>
                {
                    // A failed preflight stops here, before any code is sent.
                    var preflight = await _verificationService.Preflight(new PreflightDto { Credential = Credential, CredentialType = CredentialType.PhoneNumber });
                    await ControlServiceResult(preflight, showMessageIfFail: true);
                    if (!preflight.Success)
                        return;

                    var request = new VerificationCodeRequestDto
                    {
                        Credential = Credential,
                        CredentialType = CredentialType.PhoneNumber,
                        VerifyType = VerifyType.PhoneUpdate,
                        CredentialId = CredentialId,
                        ApplySmsEmailSubscription = ApplySmsEmailSubscription
                    };
                    var sent = await _verificationService.SendVerificationCode(request);
                    await ControlServiceResult(sent, showMessageIfFail: true);
                    if (sent.Success)
                        await NavigationManager.NavigateTo(new VerificationPage(request, _returnPageType));
                });
            });
        }
    }
}
