/*
 * Contract for registration. It covers joining sites, fetching the user agreement and GDPR texts
 * as strings, creating a user, and leaving a site.
 */
using Ixrolia.Core.Service;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Register
{
    public interface IRegisterService
    {
        /// <summary>
        /// Only the Velledor join takes a description.
        /// </summary>
        Task<ServiceResult<object>> JoinVelledorSites(string apartmentExternalId, string description);

        /// <summary>
        /// The Apsis join is keyed by a unit external id, while the Velledor join uses an apartment
        /// external id.
        /// </summary>
        Task<ServiceResult<object>> JoinApsisSites(string unitExternalId);

        Task<ServiceResult<string>> GetUserAgreement();

        Task<ServiceResult<string>> GetGdprInformation();

        Task<ServiceResult<object>> Register(NewUserDto user);

        /// <summary>
        /// Unlike the join calls, leaving identifies the profile, application and site by integers.
        /// </summary>
        Task<ServiceResult<object>> LeaveSite(int profileId, int application, int siteId);
    }
}
