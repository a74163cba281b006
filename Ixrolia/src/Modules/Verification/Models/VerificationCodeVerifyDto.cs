/*
 * Carries a credential, its type and the verification code submitted for it.
 */
namespace Ixrolia.Modules.Verification.Models
{
    public class VerificationCodeVerifyDto
    {
        public string Credential { get; set; }
        public CredentialType CredentialType { get; set; }
        public string VerificationCode { get; set; }
    }
}
