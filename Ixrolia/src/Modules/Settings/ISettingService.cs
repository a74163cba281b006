/*
 * Declares asynchronous account settings operations: reading the user and their apartments,
 * changing culture, password, name and photo, managing credentials, reading and setting
 * subscriptions, and deleting the account. Updates that return no data use object as the payload
 * type.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Modules.Settings.Models;
using Plugin.Media.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Settings
{
    public interface ISettingService
    {
        Task<ServiceResult<User>> GetUser();
        Task<ServiceResult<List<ApartmentPaymentCodeDto>>> GetMyApartments();
        Task<ServiceResult<object>> UpdateCulture(string culture);
        Task<ServiceResult<object>> UpdateUserPassword(PasswordDto password);

        /// <summary>
        /// SMS and email status comes back as an int contact preference, which the matching update
        /// also takes, while push uses a bool in both directions.
        /// </summary>
        Task<ServiceResult<int>> SmsSubscriptionStatus();
        Task<ServiceResult<int>> EmailSubscriptionStatus();
        Task<ServiceResult<bool>> GetPushNotificationSubscriptionStatus();

        Task<ServiceResult<object>> UpdateSmsSubscription(int contactPreference);
        Task<ServiceResult<object>> UpdateEmailSubscription(int contactPreference);
        Task<ServiceResult<object>> UpdatePushNotificationSubscription(bool pushNotificationPreference);

        Task<ServiceResult<object>> UpdateProfilePhoto(MediaFile image);
        Task<ServiceResult<string>> UpdateFullName(UserUpdateDto newUser);
        Task<ServiceResult<string>> AddCredential(AddCredentialDto credential);
        Task<ServiceResult<string>> UpdateCredential(int id, CredentialUpdateDto credential);
        Task<ServiceResult<string>> RemoveCredential(int id);
        Task<ServiceResult<object>> RemoveProfilePhoto();
        Task<ServiceResult<object>> DeleteMyAccount(DeleteMyAccountDto password);
    }
}
