namespace Ixrolia.Modules.SiteBoard.Models
{
    /// <summary>
    /// Whether the site has blocked the user from posting on the board, and why.
    /// </summary>
    public class UserBlockDto
    {
        public bool IsBlocked { get; set; }
        public string Message { get; set; }
    }
}
