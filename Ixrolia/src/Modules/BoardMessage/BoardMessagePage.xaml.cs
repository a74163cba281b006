/*
 * Opens the chat of one channel. The container passes the channel id to the view model before the
 * layout is built.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.BoardMessage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoardMessagePage : BaseViewPage
    {
        public BoardMessagePage(string channelId)
        {
            InitViewModel<BoardMessagePageViewModel>(new TypedParameter(typeof(string), channelId));
            InitializeComponent();
        }
    }
}
