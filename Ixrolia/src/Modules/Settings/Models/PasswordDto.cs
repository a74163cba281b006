namespace Ixrolia.Modules.Settings.Models
{
    /// <summary>
    /// Body for changing the password: the current one confirms the change.
    /// </summary>
    public class PasswordDto
    {
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
