/*
 * Checks the two fields locally, then calls ILoginService.CheckUser inside LoadPartialData, stores
 * the returned token and replaces the main page with a first-login startup page.
 */
using System;
using System.Windows.Input;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Login
{
    /// <summary>
    /// Signs the user in with an e-mail address or phone number and a password, then starts the
    /// app anew.
    /// </summary>
    public class LoginPageViewModel : BaseViewModel
    {
        private readonly ILoginService _loginService;
        private string _credential;
        private string _password;

        public LoginPageViewModel(ILoginService loginService)
        {
            _loginService = loginService;
            InitCommands();
        }

        public string LogoName => App.ResourceManager.GetLogoName();

        public string Credential { get => _credential; set => SetProperty(ref _credential, value); }

        public string Password { get => _password; set => SetProperty(ref _password, value); }

        public ICommand LoginCommand { get; private set; }

        protected override void InitCommands()
        {
            LoginCommand = new CustomCommand(async () =>
            {
                // Credential must hold a non-space character, but Password is only checked for
                // empty, so a password of spaces is sent as typed; only Credential is trimmed.
                if (string.IsNullOrWhiteSpace(Credential) || string.IsNullOrEmpty(Password))
                {
                    DialogManager.ShowToast(AppResources.MandatoryField, TimeSpan.FromSeconds(3), ToastType.Warning);
                    return;
                }

                await LoadPartialData(true, async () =>
                {
                    var result = await _loginService.CheckUser(Credential.Trim(), Password);
                    await ControlServiceResult(result, showMessageIfFail: true);

                    // A failed check returns here after ControlServiceResult has been given the
                    // result, leaving the token and the page untouched.
                    if (!result.Success)
                        return;

                    // SetToken is awaited first, so the startup page is created only after the
                    // token has been stored.
                    await LoginProvider.SetToken(result.Data);
                    NavigationManager.SetToMainPage(new AppStartupPage(isFirstLogin: true));
                });
            });
        }
    }
}
