/*
 * Checks the code the user typed for a credential and, only when the server confirms it, saves the
 * credential through ISettingService, refreshes the user and leaves the page. The request DTO and
 * the page type to return to arrive through the constructor and drive every step. VerifyCommand
 * validates locally first, then runs the whole chain inside one LoadPartialData call and stops at
 * the first step that fails.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Ixrolia.Core.Validation;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Settings;
using Ixrolia.Modules.Settings.Models;
using Ixrolia.Modules.Verification.Models;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Verification
{
    /// <summary>
    /// Confirms a phone number with the code sent to it (VerifyType.PhoneUpdate): a right code
    /// changes the number (CredentialId) or adds it, then the app returns to returnPageType.
    /// </summary>
    public class VerificationPageViewModel : BaseViewModel
    {
        private readonly VerificationCodeRequestDto _request;
        private readonly Type _returnPageType;
        private readonly IVerificationService _verificationService;
        private readonly ISettingService _settingService;

        public VerificationPageViewModel(VerificationCodeRequestDto request, Type returnPageType, IVerificationService verificationService, ISettingService settingService)
        {
            _request = request;
            _returnPageType = returnPageType;
            _verificationService = verificationService;
            _settingService = settingService;
            VerificationCode = new ValidatableProperty<string>(isReactive: false);
            VerificationCode.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.VerificationCodeCanNotBeEmpty });
            InitCommands();
        }

        public string Credential => _request.Credential;

        public ValidatableProperty<string> VerificationCode { get; }

        public ICommand VerifyCommand { get; set; }

        protected override void InitCommands()
        {
            VerifyCommand = new CustomCommand(async () =>
            {
                if (!VerificationCode.Validate())
                    return;

                await LoadPartialData(true, async () =>
                {
                    var check = await _verificationService.CheckVerificationCode(new VerificationCodeVerifyDto
                    {
                        Credential = _request.Credential,
                        CredentialType = _request.CredentialType,
                        VerificationCode = VerificationCode.Value
                    });
                    await ControlServiceResult(check, showMessageIfFail: true);
                    // A successful check that returns false means a wrong code;
                    // ControlServiceResult sees a success in that case, so the toast is shown
                    // here.
                    if (check.Success && !check.Data)
                        DialogManager.ShowToast(AppResources.VerificationCodeIncorrect, TimeSpan.FromSeconds(3), ToastType.Error);
                    if (!check.Success || !check.Data)
                        return;

                    // A CredentialId marks an existing credential to update. Without one, a new
                    // credential is added, with ContactPreference 1 when ApplySmsEmailSubscription
                    // is set and 0 otherwise. The verified code is sent again with either call.
                    var result = _request.CredentialId is int id
                        ? await _settingService.UpdateCredential(id, new CredentialUpdateDto { Value = _request.Credential, VerificationCode = VerificationCode.Value })
                        : await _settingService.AddCredential(new AddCredentialDto { Value = _request.Credential, Type = (int)_request.CredentialType, ContactPreference = _request.ApplySmsEmailSubscription ? 1 : 0, VerificationCode = VerificationCode.Value });
                    await ControlServiceResult(result, showMessageIfFail: true);
                    if (!result.Success)
                        return;

                    // Awaited before ReturnToPage, so the refresh finishes before the page is
                    // left.
                    await _settingService.RefreshUser();
                    ReturnToPage();
                });
            });
        }

        /// <summary>
        /// Pops back to the last page of returnPageType on the stack, or to its root.
        /// </summary>
        private void ReturnToPage()
        {
            var navigation = NavigationManager.GetCurrentPage().Navigation;
            // The stack is copied so the indexes stay fixed while pages are removed below.
            var stack = navigation.NavigationStack.ToList();
            // The last match is taken, so the page of that type nearest the top wins.
            var index = stack.FindLastIndex(x => x.GetType() == _returnPageType);
            // The navigation changes are posted to the main thread because this code runs after
            // awaits.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (index < 0)
                {
                    await navigation.PopToRootAsync();
                    return;
                }

                // The current page sits at Count - 1. Pages between it and the target are removed,
                // then PopAsync leaves the target on top. For stack A, R, B, C, V with R at index
                // 1, i runs 3 then 2, removing C and B, and the pop shows R.
                for (var i = stack.Count - 2; i > index; i--)
                    navigation.RemovePage(stack[i]);
                await navigation.PopAsync();
            });
        }
    }
}
