/*
 * Collects the last sign-up details, registers the user through the register service, then signs
 * in with the same credential and password. The constructor builds four validated fields whose
 * change callbacks drive the password icons and the e-mail campaign switch. Saving validates every
 * field, sends one NewUserDto and reports any failure through ControlServiceResult. Only when both
 * calls succeed does it store the token and restart at the startup page. IsDataLoading covers the
 * whole save, so taps made during a save are ignored.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Ixrolia.Core.Validation;
using Ixrolia.Core.Validation.Rules;
using Ixrolia.DependencyServices;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.Login;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Register
{
    /// <summary>
    /// The last step of sign-up: the verified credential (phone number or e-mail address) and its
    /// code come from the verification step; the user adds a name, an optional e-mail address, a
    /// password twice and the campaign opt-ins, and is signed in as the new user.
    /// </summary>
    public class PersonelInformationPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The phone number or e-mail address verified earlier; it is sent as the phone number
        /// unless it contains "@", and it is reused as the login name after registration.
        /// </summary>
        private readonly string _credential;
        private readonly string _verifyCode;
        private readonly IRegisterService _registerService;
        private readonly ILoginService _loginService;
        private bool _isPasswordIconVisible = true;
        private bool _isPasswordRepeatIconVisible = true;
        /// <summary>
        /// Recomputed by UpdateCampaignEmail each time Email changes.
        /// </summary>
        private bool _isCampaignEmailAdressEnabled;
        private bool _isMailSelected;
        /// <summary>
        /// SMS campaigns start opted in, and e-mail campaigns start opted out.
        /// </summary>
        private bool _isSmsSelected = true;

        public PersonelInformationPageViewModel(string credential, string verifyCode, IRegisterService registerService, ILoginService loginService)
        {
            _credential = credential;
            _verifyCode = verifyCode;
            _registerService = registerService;
            _loginService = loginService;

            FullName = new ValidatableProperty<string>();
            FullName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.EnterNameSurname });
            // Optional, so an empty address passes; each change rechecks whether e-mail campaigns
            // may be offered.
            Email = new ValidatableProperty<string>(isMandatory: false) { ValueChangedCallBack = _ => UpdateCampaignEmail() };
            Email.Validations.Add(new PredicateRule<string> { ValidationMessage = AppResources.EnterValidEmailAddress, Predicate = x => string.IsNullOrWhiteSpace(x) || Regex.IsMatch(x.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$") });
            // The icon shows only while the field is empty: "" gives true, "x" gives false.
            Password = new ValidatableProperty<string> { ValueChangedCallBack = x => IsPasswordIconVisible = string.IsNullOrEmpty(x) };
            Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.MustEnterPassword });
            PasswordRepeat = new ValidatableProperty<string> { ValueChangedCallBack = x => IsPasswordRepeatIconVisible = string.IsNullOrEmpty(x) };
            // Password.Value is read when the rule runs, so a later change to Password is compared
            // at the next validation, not when the repeat was typed.
            PasswordRepeat.Validations.Add(new PredicateRule<string> { ValidationMessage = AppResources.YourPasswordDoNotMatch, Predicate = x => x == Password.Value });

            // An e-mail credential prefills the optional address field; a phone number leaves it
            // empty.
            if (credential?.Contains("@") == true)
                Email.Value = credential;
            InitCommands();
        }

        public string LogoName => App.ResourceManager.GetLogoName();

        public ValidatableProperty<string> FullName { get; }
        public ValidatableProperty<string> Email { get; }
        public ValidatableProperty<string> Password { get; }
        public ValidatableProperty<string> PasswordRepeat { get; }

        public bool IsPasswordIconVisible { get => _isPasswordIconVisible; set => SetProperty(ref _isPasswordIconVisible, value); }
        public bool IsPasswordRepeatIconVisible { get => _isPasswordRepeatIconVisible; set => SetProperty(ref _isPasswordRepeatIconVisible, value); }

        /// <summary>
        /// E-mail campaigns can be chosen only with a valid e-mail address.
        /// </summary>
        public bool IsCampaignEmailAdressEnabled
        {
            get => _isCampaignEmailAdressEnabled;
            set
            {
                // The status colour depends on this flag, so its change is raised only when the
                // flag actually changed.
                if (SetProperty(ref _isCampaignEmailAdressEnabled, value))
                    OnPropertyChanged(nameof(IsCampaignEmailAdressStatusColor));
            }
        }

        public Color IsCampaignEmailAdressStatusColor => (Color)Application.Current.Resources[IsCampaignEmailAdressEnabled ? "DefaultTextColor" : "DarkGray"];

        public bool IsMailSelected { get => _isMailSelected; set => SetProperty(ref _isMailSelected, value); }
        public bool IsSmsSelected { get => _isSmsSelected; set => SetProperty(ref _isSmsSelected, value); }

        public ICommand SaveCommand { get; set; }
        public ICommand BackToRegisterPageCommand { get; set; }

        private void UpdateCampaignEmail()
        {
            IsCampaignEmailAdressEnabled = !string.IsNullOrWhiteSpace(Email.Value) && Email.Validations.All(x => x.Check(Email.Value));
            if (!IsCampaignEmailAdressEnabled)
                IsMailSelected = false;
        }

        protected override void InitCommands()
        {
            BackToRegisterPageCommand = new CustomCommand(() => NavigationManager.GoBack());

            SaveCommand = new CustomCommand(async () =>
            {
                // Every field is checked, so each shows its own message.
                if (!new[] { FullName.Validate(), Email.Validate(), Password.Validate(), PasswordRepeat.Validate() }.All(x => x) || IsDataLoading)
                    return;

                AnalyticsHelper.TrackAppEvent(EventCategory.PersonalInfo);
                // Set only after validation passes, so a failed validation never blocks the next
                // tap.
                IsDataLoading = true;
                try
                {
                    var isEmailCredential = _credential.Contains("@");
                    // For an e-mail credential PhoneNumber is null and the address comes only from
                    // the Email field; a blank field is sent as null rather than as empty text.
                    var result = await _registerService.Register(new NewUserDto
                    {
                        FullName = FullName.Value.Trim(),
                        Password = Password.Value,
                        VerificationCode = _verifyCode,
                        PhoneNumber = isEmailCredential ? null : _credential,
                        EmailAddress = string.IsNullOrWhiteSpace(Email.Value) ? null : Email.Value.Trim(),
                        CampaignMailNotification = IsMailSelected,
                        CampaignSmsNotification = IsSmsSelected
                    });
                    await ControlServiceResult(result, showMessageIfFail: true);
                    if (!result.Success)
                        return;

                    // Signs in with the credential and password just registered, so the user needs
                    // no separate login step.
                    var login = await _loginService.CheckUser(_credential, Password.Value);
                    await ControlServiceResult(login, showMessageIfFail: true);
                    if (!login.Success)
                        return;

                    // The token is stored before the startup page is built for the first login.
                    await LoginProvider.SetToken(login.Data);
                    NavigationManager.SetToMainPage(new AppStartupPage(isFirstLogin: true));
                }
                finally
                {
                    // Runs on early returns and exceptions too, so a failed save leaves the
                    // command usable again.
                    IsDataLoading = false;
                }
            });
        }
    }
}
