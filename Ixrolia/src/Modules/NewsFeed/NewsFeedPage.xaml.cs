/*
 * Code-behind for the news list; it creates NewsFeedPageViewModel, which starts loading the first
 * page itself.
 */
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.NewsFeed
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsFeedPage : BaseViewPage
    {
        public NewsFeedPage()
        {
            InitViewModel<NewsFeedPageViewModel>();
            InitializeComponent();
        }
    }
}
