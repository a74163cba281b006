using Ixrolia.Modules.SiteBoard.Models;
using Xamarin.Forms;

namespace Ixrolia.Modules.Dashboard
{
    /// <summary>
    /// The dashboard's board strip: a help request, an ad and a ride share each have their tile.
    /// </summary>
    public class BoardItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HelpTemplate { get; set; }
        public DataTemplate AdTemplate { get; set; }
        public DataTemplate RideSharingTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => (item as SiteBoardDto)?.PostType switch
        {
            BoardPostType.Ad => AdTemplate,
            BoardPostType.RideSharing => RideSharingTemplate,
            _ => HelpTemplate
        };
    }
}
