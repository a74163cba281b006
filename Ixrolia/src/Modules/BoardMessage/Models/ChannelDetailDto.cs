namespace Ixrolia.Modules.BoardMessage.Models
{
    /// <summary>
    /// A chat as its page shows it: the post it is about and the other user.
    /// </summary>
    public class ChannelDetailDto
    {
        public string Title { get; set; }
        public MessageUserDto User { get; set; }
    }
}
