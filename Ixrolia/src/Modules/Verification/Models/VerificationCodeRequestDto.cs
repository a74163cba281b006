/*
 * Holds a credential, its type and extra options, but when serialized with Newtonsoft.Json only
 * Credential and the numeric credential type are written.
 */
namespace Ixrolia.Modules.Verification.Models
{
    public class VerificationCodeRequestDto
    {
        public string Credential { get; set; }
        /// <summary>
        /// Exposes the enum as its integer value under the JSON name CredentialType, so a value
        /// such as the enum's third member is written as its number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CredentialType")]
        public int CredentialTypeId => (int)CredentialType;
        [Newtonsoft.Json.JsonIgnore]
        public CredentialType CredentialType { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public bool ApplySmsEmailSubscription { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public VerifyType VerifyType { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public int? CredentialId { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public bool CanVerifyWithEmail { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public int? TwoFactorExpiration { get; set; }
    }
}
