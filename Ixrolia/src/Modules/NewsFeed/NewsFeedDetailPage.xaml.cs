/*
 * Code-behind for one news item; the Autofac TypedParameter supplies externalId as the view
 * model's string constructor argument.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.NewsFeed
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsFeedDetailPage : BaseViewPage
    {
        public NewsFeedDetailPage(string externalId)
        {
            InitViewModel<NewsFeedDetailPageViewModel>(new TypedParameter(typeof(string), externalId));
            InitializeComponent();
        }
    }
}
