/*
 * A menu entry holding an integer id, a display value and an icon source.
 */
namespace Ixrolia.Modules.BoardMessage.Models
{
    public class MenuItemDto
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public string IconSource { get; set; }
    }
}
