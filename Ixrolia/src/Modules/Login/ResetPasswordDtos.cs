namespace Ixrolia.Modules.Login
{
    /// <summary>
    /// Asks for a password reset code, sent to the e-mail address or phone number.
    /// </summary>
    public class RequestResetPasswordDto
    {
        public string Credential { get; set; }
    }

    /// <summary>
    /// Sets a new password with the reset code the user received.
    /// </summary>
    public class ResetPasswordDto
    {
        public string Credential { get; set; }
        public string VerificationCode { get; set; }
        public string NewPassword { get; set; }
    }
}
