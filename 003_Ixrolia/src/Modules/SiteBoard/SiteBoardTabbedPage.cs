using Ixrolia.CustomControls;

namespace Ixrolia.Modules.SiteBoard
{
    /// <summary>
    /// The site board, opened as a modal with the tab of the given index shown.
    /// </summary>
    public class SiteBoardTabbedPage : CustomTabbedPage
    {
        public SiteBoardTabbedPage(int selectedIndex)
        {
            if (selectedIndex >= 0 && selectedIndex < Children.Count)
                CurrentPage = Children[selectedIndex];
        }
    }
}
