namespace Ixrolia.Modules.Menu
{
    /// <summary>
    /// A menu entry of the current site; its type names the page it opens.
    /// </summary>
    public class MenuItemDto
    {
        public string ExternalId { get; set; }
        public string Name { get; set; }
        public MenuType Type { get; set; }
    }
}
