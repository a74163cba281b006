/*
 * Each method wraps one sign-up, agreement or membership request in Task.Run. Inside it, an
 * ApiCallerBuilder with an AccountRequestHelper and fallback and retry policies does the call. So
 * each method returns a ServiceResult task, and the builder is created and run on a pool thread
 * rather than the caller's.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Helper;

namespace Ixrolia.Modules.Register
{
    /// <summary>
    /// Sign-up, its agreements, and joining or leaving sites, on the account API.
    /// </summary>
    public class RegisterService : BaseService, IRegisterService
    {
        protected override string END_POINT => "account";

        /// <summary>
        /// The body is an anonymous object, so its field names are the parameter names,
        /// apartmentExternalId and description.
        /// </summary>
        public Task<ServiceResult<object>> JoinVelledorSites(string apartmentExternalId, string description)
            => Task.Run(() => new ApiCallerBuilder<object>("me/profiles/join", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { apartmentExternalId, description }));

        /// <summary>
        /// An Apsis join names a unit rather than an apartment and carries no description.
        /// </summary>
        public Task<ServiceResult<object>> JoinApsisSites(string unitExternalId)
            => Task.Run(() => new ApiCallerBuilder<object>("me/profiles/apsis/join", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(new { unitExternalId }));

        /// <summary>
        /// The agreement texts come back as plain strings.
        /// </summary>
        public Task<ServiceResult<string>> GetUserAgreement()
            => Task.Run(() => new ApiCallerBuilder<string>("agreements/user", new AccountRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<string>> GetGdprInformation()
            => Task.Run(() => new ApiCallerBuilder<string>("agreements/gdpr", new AccountRequestHelper<string>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// The whole NewUserDto is posted as the body.
        /// </summary>
        public Task<ServiceResult<object>> Register(NewUserDto user)
            => Task.Run(() => new ApiCallerBuilder<object>("register", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(user));

        /// <summary>
        /// All three ids go into the path and query string of a DELETE that has no body; being
        /// ints, they need no escaping.
        /// </summary>
        public Task<ServiceResult<object>> LeaveSite(int profileId, int application, int siteId)
            => Task.Run(() => new ApiCallerBuilder<object>($"me/profiles/{profileId}?application={application}&siteId={siteId}", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .DeleteAsync());
    }
}
