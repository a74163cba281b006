/*
 * VerifyType numbers its purposes from 1, while CredentialType is implicit, so EmailAddress is 0
 * and Google is 3.
 */
namespace Ixrolia.Modules.Verification.Models
{
    public enum VerifyType
    {
        Register = 1,
        VelledorLife = 2,
        LoginTwoFactor = 3,
        PhoneUpdate = 4,
        Visa = 5
    }
    
    public enum CredentialType
    {
        EmailAddress,
        PhoneNumber,
        Facebook,
        Google
    }
}
