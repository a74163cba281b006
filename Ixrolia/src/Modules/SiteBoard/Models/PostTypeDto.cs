namespace Ixrolia.Modules.SiteBoard.Models
{
    /// <summary>
    /// A kind of post the user can add to the board.
    /// </summary>
    public class PostTypeDto
    {
        public BoardPostType Id { get; set; }
        public string Value { get; set; }
    }
}
