/*
 * Pairs a message user with an avatar string.
 */
namespace Ixrolia.Modules.BoardMessage.Models
{
    public class BlockedUserDto
    {
        public MessageUserDto User { get; set; }
        public string Avatar { get; set; }
    }
}
