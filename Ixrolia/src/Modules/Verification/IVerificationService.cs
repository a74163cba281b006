/*
 * Declares asynchronous verification steps: a preflight, sending a code with an optional reCaptcha
 * response that defaults to null, and checking a code for a bool result.
 */
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.Verification.Models;

namespace Ixrolia.Modules.Verification
{
    public interface IVerificationService
    {
        Task<ServiceResult<object>> Preflight(PreflightDto preflight);
        Task<ServiceResult<object>> SendVerificationCode(VerificationCodeRequestDto codeRequest, string reCaptchaResponse = default);
        Task<ServiceResult<bool>> CheckVerificationCode(VerificationCodeVerifyDto codeVerify);
    }
}
