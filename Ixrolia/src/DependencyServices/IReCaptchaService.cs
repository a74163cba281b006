using System.Threading.Tasks;

namespace Ixrolia.DependencyServices
{
    /// <summary>
    /// Runs the reCAPTCHA check and gives its token, sent as HeaderKeys.ReCaptchaResponse (a
    /// platform service).
    /// </summary>
    public interface IReCaptchaService
    {
        Task<string> Verify();
    }
}
