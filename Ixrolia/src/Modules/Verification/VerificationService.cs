/*
 * Wraps three POST calls to the verification paths of the account API. Each runs in Task.Run with
 * a fresh ApiCallerBuilder, an AccountRequestHelper and the fallback and retry policies.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Helper;
using Ixrolia.Modules.Verification.Models;

namespace Ixrolia.Modules.Verification
{
    /// <summary>
    /// Verification codes on the account API: whether a credential may be used, sending a code to
    /// it and checking the code the user typed.
    /// </summary>
    public class VerificationService : BaseService, IVerificationService
    {
        protected override string END_POINT => "account";

        /// <summary>
        /// The body is read as object; the result's Success carries the answer.
        /// </summary>
        public Task<ServiceResult<object>> Preflight(PreflightDto preflight)
            => Task.Run(() => new ApiCallerBuilder<object>("verification/preflight", new AccountRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(preflight));

        public Task<ServiceResult<object>> SendVerificationCode(VerificationCodeRequestDto codeRequest, string reCaptchaResponse = default)
        {
            // The helper is built outside Task.Run so its header is set before the call starts.
            var requestHelper = new AccountRequestHelper<object>();
            // The reCAPTCHA header is added only when a response token is given; otherwise the
            // request goes without it.
            if (!string.IsNullOrEmpty(reCaptchaResponse))
                requestHelper.Headers[HeaderKeys.ReCaptchaResponse] = reCaptchaResponse;

            return Task.Run(() => new ApiCallerBuilder<object>("verification/code", requestHelper)
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(codeRequest));
        }

        /// <summary>
        /// The body is a bool that is true when the code matched, and a false can arrive with
        /// Success set.
        /// </summary>
        public Task<ServiceResult<bool>> CheckVerificationCode(VerificationCodeVerifyDto codeVerify)
            => Task.Run(() => new ApiCallerBuilder<bool>("verification/code/verify", new AccountRequestHelper<bool>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(codeVerify));
    }
}
