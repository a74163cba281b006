using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteBoard.Models;

namespace Ixrolia.Modules.SiteBoard
{
    /// <summary>
    /// The site board, opened as a modal with the tab of the given index shown: 0 the site's
    /// posts, 1 my board.
    /// </summary>
    public class SiteBoardTabbedPage : CustomTabbedPage
    {
        public SiteBoardTabbedPage(int selectedIndex)
        {
            AddTab(new SiteBoardPage(BoardListType.BoardPost), AppResources.PinBoard);
            AddTab(new SiteBoardPage(BoardListType.MinePost), AppResources.MyPinBoard);

            if (selectedIndex >= 0 && selectedIndex < Children.Count)
                CurrentPage = Children[selectedIndex];
        }

        private void AddTab(SiteBoardPage root, string title)
        {
            root.Title = title;
            Children.Add(new CustomNavigationPage(root) { Title = title });
        }
    }
}
