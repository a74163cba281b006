namespace Ixrolia.Modules.Menu
{
    /// <summary>
    /// A dashboard menu entry as SiteSpecificPage takes it (title and page key); the Home tab's
    /// menu brings the rest of its members.
    /// </summary>
    public class MenuItemDto
    {
        public string Name { get; set; }
        public string ExternalId { get; set; }
    }
}
