/*
 * Wraps the signed-in user's account endpoints. Every call except GetMyApartments uses
 * AccountRequestHelper with a path under me/. Each call builds an ApiCallerBuilder with fallback
 * and retry policies and runs it inside Task.Run, returning a ServiceResult. Reads are GETs, and
 * updates PUT small anonymous bodies or DTOs. New items and the photo are POSTed, and removals
 * DELETE by path. The RefreshUser extension ties these to the session: after a change, the caller
 * reloads the user, stores it and broadcasts refresh events.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Modules.Settings.Models;
using Ixrolia.Utility;
using Plugin.Media.Abstractions;

namespace Ixrolia.Modules.Settings
{
    /// <summary>
    /// The signed-in user's own account on the account API (name, credentials, password, language,
    /// photo, campaign and push preferences) and their apartments' payment codes on the mobile API.
    /// </summary>
    public class SettingService : BaseService, ISettingService
    {
        /// <summary>
        /// The endpoint this service supplies to BaseService for its calls.
        /// </summary>
        protected override string END_POINT => "account";

        /// <summary>
        /// Returns the whole user; RefreshUser stores this result in the session.
        /// </summary>
        public Task<ServiceResult<User>> GetUser()
            => Task.Run(() => new ApiCallerBuilder<User>("me", new AccountRequestHelper<User>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Uses ApiRequestHelper rather than AccountRequestHelper, the same helper type the search
        /// calls use.
        /// </summary>
        public Task<ServiceResult<List<ApartmentPaymentCodeDto>>> GetMyApartments()
            => Task.Run(() => new ApiCallerBuilder<List<ApartmentPaymentCodeDto>>("me/apartments/payment-codes", new ApiRequestHelper<List<ApartmentPaymentCodeDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The anonymous object's property takes the parameter's name, so the body carries one
        /// field, culture.
        /// </summary>
        public Task<ServiceResult<object>> UpdateCulture(string culture)
            => Task.Run(() => new ApiCallerBuilder<object>("me/culture", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(new { culture }));

        public Task<ServiceResult<object>> UpdateUserPassword(PasswordDto password)
            => Task.Run(() => new ApiCallerBuilder<object>("me/password", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(password));

        /// <summary>
        /// The status comes back as an int, the same kind of value UpdateSmsSubscription writes to
        /// this path.
        /// </summary>
        public Task<ServiceResult<int>> SmsSubscriptionStatus()
            => Task.Run(() => new ApiCallerBuilder<int>("me/subscriptions/sms", new AccountRequestHelper<int>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<int>> EmailSubscriptionStatus()
            => Task.Run(() => new ApiCallerBuilder<int>("me/subscriptions/email", new AccountRequestHelper<int>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Push status is a bool, unlike the int SMS and email statuses.
        /// </summary>
        public Task<ServiceResult<bool>> GetPushNotificationSubscriptionStatus()
            => Task.Run(() => new ApiCallerBuilder<bool>("me/subscriptions/push", new AccountRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Same path as SmsSubscriptionStatus: a GET reads it and this PUT writes it.
        /// </summary>
        public Task<ServiceResult<object>> UpdateSmsSubscription(int contactPreference)
            => Task.Run(() => new ApiCallerBuilder<object>("me/subscriptions/sms", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(new { contactPreference }));

        /// <summary>
        /// Same path as EmailSubscriptionStatus, written with a PUT.
        /// </summary>
        public Task<ServiceResult<object>> UpdateEmailSubscription(int contactPreference)
            => Task.Run(() => new ApiCallerBuilder<object>("me/subscriptions/email", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(new { contactPreference }));

        /// <summary>
        /// The body field is named pushNotificationPreference, after the parameter.
        /// </summary>
        public Task<ServiceResult<object>> UpdatePushNotificationSubscription(bool pushNotificationPreference)
            => Task.Run(() => new ApiCallerBuilder<object>("me/subscriptions/push", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(new { pushNotificationPreference }));

        /// <summary>
        /// The photo goes as a multipart form with its file under "file".
        /// </summary>
        public Task<ServiceResult<object>> UpdateProfilePhoto(MediaFile image)
            => Task.Run(() => new ApiCallerBuilder<object>("me/photo", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new MultipartFormDataContent { { new StreamContent(image.GetStream()), "file", Path.GetFileName(image.Path) } }));

        /// <summary>
        /// Same path as GetUser; the whole DTO goes in the body, which is why
        /// ChangeFullNamePageViewModel copies the user's other settings into it.
        /// </summary>
        public Task<ServiceResult<string>> UpdateFullName(UserUpdateDto newUser)
            => Task.Run(() => new ApiCallerBuilder<string>("me", new AccountRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(newUser));

        /// <summary>
        /// POST to the collection adds a credential; UpdateCredential and RemoveCredential then
        /// address one by its id.
        /// </summary>
        public Task<ServiceResult<string>> AddCredential(AddCredentialDto credential)
            => Task.Run(() => new ApiCallerBuilder<string>("me/credentials", new AccountRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(credential));

        /// <summary>
        /// The credential's id is in the path and the new values are in the body.
        /// </summary>
        public Task<ServiceResult<string>> UpdateCredential(int id, CredentialUpdateDto credential)
            => Task.Run(() => new ApiCallerBuilder<string>($"me/credentials/{id}", new AccountRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(credential));

        /// <summary>
        /// Deletes by id alone; no body is sent.
        /// </summary>
        public Task<ServiceResult<string>> RemoveCredential(int id)
            => Task.Run(() => new ApiCallerBuilder<string>($"me/credentials/{id}", new AccountRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());

        /// <summary>
        /// Same path as UpdateProfilePhoto, deleted rather than posted to.
        /// </summary>
        public Task<ServiceResult<object>> RemoveProfilePhoto()
            => Task.Run(() => new ApiCallerBuilder<object>("me/photo", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());

        /// <summary>
        /// A POST, since the password that confirms it goes in the body.
        /// </summary>
        public Task<ServiceResult<object>> DeleteMyAccount(DeleteMyAccountDto password)
            => Task.Run(() => new ApiCallerBuilder<object>("me/delete", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(password));
    }

    /// <summary>
    /// Extension methods that act on any ISettingService.
    /// </summary>
    public static class SettingServiceExtensions
    {
        /// <summary>
        /// After a change to the user: the session keeps the user as the server now has them, and
        /// the profile, the menu and the dashboard show them anew.
        /// </summary>
        public static async Task RefreshUser(this ISettingService settingService)
        {
            var user = await settingService.GetUser();
            // On failure nothing is stored and no event is sent, and the caller is not told, since
            // only a Task is returned.
            if (!user.Success)
                return;

            // Awaited before the events go out, so a handler that reads the session user sees the
            // new one.
            await LoginProvider.SetUser(user.Data);
            // One event for each screen that shows the user.
            Event.Send(EventType.ProfileRefreshUser);
            Event.Send(EventType.MenuRefreshUser);
            Event.Send(EventType.DashboardRefreshUser);
        }
    }
}
