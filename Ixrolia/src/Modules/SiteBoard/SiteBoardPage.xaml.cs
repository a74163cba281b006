using Autofac;
using Ixrolia.Core.View;
using Ixrolia.Modules.SiteBoard.Models;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteBoard
{
    /// <summary>
    /// A tab of the board: the site's posts (BoardPost) or the user's own ("my board": published
    /// and archive).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteBoardPage : BaseViewPage
    {
        public SiteBoardPage(BoardListType listType)
        {
            InitViewModel<SiteBoardPageViewModel>(new TypedParameter(typeof(BoardListType), listType));
            InitializeComponent();
        }
    }
}
