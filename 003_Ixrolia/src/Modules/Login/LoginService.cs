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
            var requestHelper = new AccountRequestHelper<AuthenticationResponseDto> { RefreshTokenOnUnauthorized = false };
            if (!string.IsNullOrEmpty(twoFactorValue))
                requestHelper.Headers[HeaderKeys.TwoStep] = twoFactorValue;

            return Task.Run(() => new ApiCallerBuilder<AuthenticationResponseDto>("token", requestHelper)
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new AuthenticationRequestDto { GrantType = "password", UserName = mail, Password = pass }));
        }

        public Task<ServiceResult<AuthenticationResponseDto>> ImpersonateUser(string mail)
            => Task.Run(() => new ApiCallerBuilder<AuthenticationResponseDto>("token/impersonate", new AccountRequestHelper<AuthenticationResponseDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { username = mail }));

        public Task<ServiceResult<bool>> GetForceUpdateStatus()
            => Task.Run(() => new ApiCallerBuilder<bool>("app/force-update", new ApiRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Without forceRefresh the sites cached by the last fetch are given when there are any.
        /// </summary>
        public async Task<ServiceResult<List<SiteItem>>> GetSites(State state, UserProfileType type, bool forceRefresh = false)
        {
            var cacheKey = $"{CacheKeys.SiteList}_{(int)state}_{(int)type}";
            if (!forceRefresh && await CacheHelper.GetAsync<List<SiteItem>>(cacheKey) is List<SiteItem> sites)
                return new ServiceResult<List<SiteItem>> { Success = true, Data = sites };

            var result = await Task.Run(() => new ApiCallerBuilder<List<SiteItem>>("me/profiles", new AccountRequestHelper<List<SiteItem>>())
                                                    .UseFallBackPolicy()
                                                    .UseRetryPolicy()
                                                    .GetAsync(new ApiParameter("state", ((int)state).ToString()), new ApiParameter("type", ((int)type).ToString())));

            if (result.Success)
                await CacheHelper.SetAsync(cacheKey, result.Data);

            return result;
        }

        public Task<ServiceResult<object>> SendVerificationCodeForResetPassword(RequestResetPasswordDto request, string reCaptchaResponse)
        {
            var requestHelper = new AccountRequestHelper<object>();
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
