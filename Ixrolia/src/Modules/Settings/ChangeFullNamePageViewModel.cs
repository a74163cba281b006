/*
 * Lets the user edit their full name. The field starts with the user's current name and must not
 * be empty. The command sends the trimmed name along with the user's existing locale, contact
 * locale and campaign subscription flags. After a successful update the user is reloaded from the
 * server, a toast confirms it and the page goes back; on failure the message is shown and the page
 * stays.
 */
using System;
using System.Windows.Input;
using Ixrolia.Core.Validation;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.Settings.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Settings
{
    /// <summary>
    /// Edits the user's name; the rest of the user's details are sent back as they are.
    /// </summary>
    public class ChangeFullNamePageViewModel : BaseViewModel
    {
        private readonly User _user;
        private readonly ISettingService _settingService;

        public ChangeFullNamePageViewModel(User user, ISettingService settingService)
        {
            _user = user;
            _settingService = settingService;
            // A null user leaves the field empty.
            UserName = new ValidatableProperty<string> { Value = user?.Fullname };
            UserName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = AppResources.EnterNameSurname });
            InitCommands();
        }

        public ValidatableProperty<string> UserName { get; }

        public ICommand ChangeFullNameCommand { get; set; }

        protected override void InitCommands()
        {
            ChangeFullNameCommand = new CustomCommand(async () =>
            {
                // An empty name fails the rule and shows its message, and no request is made.
                if (!UserName.Validate())
                    return;

                await LoadPartialData(true, async () =>
                {
                    // Every other field is copied from the user passed in, so the update carries
                    // their current values.
                    var result = await _settingService.UpdateFullName(new UserUpdateDto
                    {
                        FullName = UserName.Value.Trim(),
                        Locale = _user.Locale,
                        ContactLocale = _user.ContactLocale,
                        HasCampaignSmsSubscription = _user.HasCampaignSmsSubscription,
                        HasCampaignEmailSubscription = _user.HasCampaignEmailSubscription
                    });
                    await ControlServiceResult(result, showMessageIfFail: true);
                    if (!result.Success)
                        return;

                    // Reached only after success, so the session and the screens are refreshed
                    // only when the name really changed.
                    await _settingService.RefreshUser();
                    DialogManager.ShowToast(AppResources.UsernameUpdatedSuccessfully, TimeSpan.FromSeconds(3), ToastType.Success);
                    NavigationManager.GoBack();
                });
            });
        }
    }
}
