using Ixrolia.Modules.SiteBoard.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.SiteBoard
{
    /// <summary>
    /// An ad row is an AdItemCell; a help request has its own row.
    /// </summary>
    public class SiteBoardItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AdTemplate { get; set; }
        public DataTemplate HelpTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            => item is SiteBoardDto { PostType: BoardPostType.Ad } ? AdTemplate : HelpTemplate;
    }
}
