/*
 * Contract with a single call that returns site count info for onboarding as an OnboardingDto.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Onboarding.Models;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Onboarding
{
    public interface IOnboardingService
    {
        Task<ServiceResult<OnboardingDto>> GetSiteCountInfo();
    }
}
