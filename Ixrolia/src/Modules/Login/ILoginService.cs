/*
 * Contract for authentication and site membership. It covers credential login with an optional
 * two-factor value, impersonation by mail, a force-update check, site listing, a two-call password
 * reset, and paired Apsis and Velledor calls for removing pending sites and joining matched ones.
 */
using Ixrolia.Core.Service;
using Ixrolia.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Login
{
    public interface ILoginService
    {
        /// <summary>
        /// twoFactorValue defaults to null, so a caller can make the first attempt with mail and
        /// password alone.
        /// </summary>
        Task<ServiceResult<AuthenticationResponseDto>> CheckUser(string mail, string pass, string twoFactorValue = null);

        Task<ServiceResult<AuthenticationResponseDto>> ImpersonateUser(string mail);

        Task<ServiceResult<bool>> GetForceUpdateStatus();

        /// <summary>
        /// Sites are filtered by a State value and a UserProfileType.
        /// </summary>
        Task<ServiceResult<List<SiteItem>>> GetSites(State state, UserProfileType type, bool forceRefresh = false);

        /// <summary>
        /// The reCaptcha response travels as its own argument beside the request DTO, while
        /// ResetPassword takes only a ResetPasswordDto.
        /// </summary>
        Task<ServiceResult<object>> SendVerificationCodeForResetPassword(RequestResetPasswordDto request, string reCaptchaResponse);

        Task<ServiceResult<object>> ResetPassword(ResetPasswordDto resetPasswordDto);

        /// <summary>
        /// Apsis and Velledor sites have separate calls; deletes take numeric ids, joins take
        /// profileExternalId.
        /// </summary>
        Task<ServiceResult<object>> DeletePendingApsisSite(int profileId, int siteId);

        Task<ServiceResult<object>> DeletePendingVelledorSite(int profileId, int siteId);

        Task<ServiceResult<object>> JoinMatchedApsisSite(string profileExternalId);

        Task<ServiceResult<object>> JoinMatchedVelledorSite(string profileExternalId);
    }
}
