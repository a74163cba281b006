/*
 * New credential value sent together with its verification code.
 */
namespace Ixrolia.Modules.Settings.Models
{
    public class CredentialUpdateDto
    {
        public string Value { get; set; }
        public string VerificationCode { get; set; }
    }
}
