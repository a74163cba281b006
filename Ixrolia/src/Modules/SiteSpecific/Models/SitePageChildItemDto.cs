/*
 * Page content whose DisplayContent removes target="_blank" in both quote styles, giving empty
 * text for null or empty Content.
 */
namespace Ixrolia.Modules.SiteSpecific.Models
{
    public class SitePageChildItemDto
    {
        public string Content { get; set; }
        
        public string DisplayContent => !string.IsNullOrEmpty(Content) ? Content.Replace("target=\"_blank\"", "").Replace("target='_blank'", "") : string.Empty;
    }
}
