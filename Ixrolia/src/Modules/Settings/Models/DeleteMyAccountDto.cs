/*
 * Account deletion request whose only field is the password.
 */
namespace Ixrolia.Modules.Settings.Models
{
    public class DeleteMyAccountDto
    {
        public string Password { get; set; }
    }
}
