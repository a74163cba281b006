/*
 * Carries a credential string together with its credential type.
 */
namespace Ixrolia.Modules.Verification.Models
{
    public class PreflightDto
    {
        public string Credential { get; set; }
        public CredentialType CredentialType { get; set; }
    }
}
