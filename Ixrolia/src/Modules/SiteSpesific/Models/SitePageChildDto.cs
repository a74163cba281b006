/*
 * Carries a child page's title and the identifier used to request its detail.
 */
namespace Ixrolia.Modules.SiteSpesific.Models
{
    public class SitePageChildDto
    {
        public string Title { get; set; }
        public string PageGuid { get; set; }

    }
}
