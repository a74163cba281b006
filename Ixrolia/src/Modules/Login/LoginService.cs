/*
 * Wraps the account API calls for sign-in, password reset and the user's site profiles, each built
 * with ApiCallerBuilder inside Task.Run and returned as a ServiceResult. Only GetSites keeps
 * state: a dictionary of site lists in CacheHelper that it reads before a request and rewrites
 * after a successful one. The other methods hold nothing between calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using Ixrolia.Helper;

namespace Ixrolia.Modules.Login
{
    /// <summary>
    /// Sign-in and the user's sites, on the account API.
    /// </summary>
    public class LoginService : BaseService, ILoginService
    {
        protected override string END_POINT => "account";

        /// <summary>
        /// The password grant; a verification code, when there is one, goes in its header.
        /// </summary>
        public Task<ServiceResult<AuthenticationResponseDto>> CheckUser(string mail, string pass, string twoFactorValue = null)
        {
            // A fresh helper is made per call, so turning off RefreshTokenOnUnauthorized and
            // adding the header touch only this request.
            var requestHelper = new AccountRequestHelper<AuthenticationResponseDto> { RefreshTokenOnUnauthorized = false };
            // A null or empty twoFactorValue sends no header at all rather than an empty one.
            if (!string.IsNullOrEmpty(twoFactorValue))
                requestHelper.Headers[HeaderKeys.TwoStep] = twoFactorValue;

            return Task.Run(() => new ApiCallerBuilder<AuthenticationResponseDto>("token", requestHelper)
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new AuthenticationRequestDto { GrantType = "password", UserName = mail, Password = pass }));
        }

        /// <summary>
        /// Posts only the username, through an AccountRequestHelper left at its defaults.
        /// </summary>
        public Task<ServiceResult<AuthenticationResponseDto>> ImpersonateUser(string mail)
            => Task.Run(() => new ApiCallerBuilder<AuthenticationResponseDto>("token/impersonate", new AccountRequestHelper<AuthenticationResponseDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { username = mail }));

        /// <summary>
        /// Unlike the other calls here, this one uses ApiRequestHelper rather than
        /// AccountRequestHelper.
        /// </summary>
        public Task<ServiceResult<bool>> GetForceUpdateStatus()
            => Task.Run(() => new ApiCallerBuilder<bool>("app/force-update", new ApiRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Without forceRefresh the sites cached by the last fetch of the same state and type are
        /// given when there are any. All lists are kept under CacheKeys.SiteList, so signing out
        /// forgets them together.
        /// </summary>
        public async Task<ServiceResult<List<SiteItem>>> GetSites(State state, UserProfileType type, bool forceRefresh = false)
        {
            // A missing cache entry starts an empty dictionary, so the first successful fetch
            // creates the stored object.
            var siteLists = await CacheHelper.GetAsync<Dictionary<string, List<SiteItem>>>(CacheKeys.SiteList) ?? new Dictionary<string, List<SiteItem>>();
            // Enums go in by their numeric value: a state of 1 and a type of 2 give the key "1_2",
            // which forceRefresh skips reading but still overwrites.
            var listKey = $"{(int)state}_{(int)type}";
            // A cached empty list still counts as a hit, since TryGetValue only asks whether the
            // key is present.
            if (!forceRefresh && siteLists.TryGetValue(listKey, out var sites))
                return new ServiceResult<List<SiteItem>> { Success = true, Data = sites };

            var result = await Task.Run(() => new ApiCallerBuilder<List<SiteItem>>("me/profiles", new AccountRequestHelper<List<SiteItem>>())
                                                    .UseFallBackPolicy()
                                                    .UseRetryPolicy()
                                                    .GetAsync(new ApiParameter("state", ((int)state).ToString()), new ApiParameter("type", ((int)type).ToString())));

            // Only a successful result is cached, and the whole dictionary is written back with
            // the new list in its slot; on failure the old entry, if any, stays.
            if (result.Success)
            {
                siteLists[listKey] = result.Data;
                await CacheHelper.SetAsync(CacheKeys.SiteList, siteLists);
            }

            return result;
        }

        public Task<ServiceResult<object>> SendVerificationCodeForResetPassword(RequestResetPasswordDto request, string reCaptchaResponse)
        {
            var requestHelper = new AccountRequestHelper<object>();
            // The reCAPTCHA answer travels in a header while the request object goes in the body.
            requestHelper.Headers[HeaderKeys.ReCaptchaResponse] = reCaptchaResponse;

            return Task.Run(() => new ApiCallerBuilder<object>("password/reset-code", requestHelper)
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(request));
        }

        public Task<ServiceResult<object>> ResetPassword(ResetPasswordDto resetPasswordDto)
            => Task.Run(() => new ApiCallerBuilder<object>("password/reset", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PutAsync(resetPasswordDto));

        /// <summary>
        /// The pending Apsis and Velledor deletes differ only by the apsis segment in the path;
        /// siteId is added to the query by string interpolation.
        /// </summary>
        public Task<ServiceResult<object>> DeletePendingApsisSite(int profileId, int siteId)
            => Task.Run(() => new ApiCallerBuilder<object>($"me/profiles/apsis/pending/{profileId}?siteId={siteId}", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());

        public Task<ServiceResult<object>> DeletePendingVelledorSite(int profileId, int siteId)
            => Task.Run(() => new ApiCallerBuilder<object>($"me/profiles/pending/{profileId}?siteId={siteId}", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());

        /// <summary>
        /// Likewise the two join calls differ only by the apsis segment, and both post no body.
        /// </summary>
        public Task<ServiceResult<object>> JoinMatchedApsisSite(string profileExternalId)
            => Task.Run(() => new ApiCallerBuilder<object>($"me/profiles/apsis/{profileExternalId}/join", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync());

        public Task<ServiceResult<object>> JoinMatchedVelledorSite(string profileExternalId)
            => Task.Run(() => new ApiCallerBuilder<object>($"me/profiles/{profileExternalId}/join", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync());
    }
}
