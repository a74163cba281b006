/*
 * Code-behind for a compiled XAML page that pairs its markup with a BlockedUsersPageViewModel when
 * the page is constructed.
 */
using MvvmHelpers;
using Ixrolia.Core;
using Ixrolia.Core.View;
using Ixrolia.Modules.BoardMessage.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.BoardMessage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockedUsersPage : BaseViewPage
    {
        public BlockedUsersPage()
        {
            // The view model is set up first, before InitializeComponent loads the XAML content.
            InitViewModel<BlockedUsersPageViewModel>();
            InitializeComponent();
        }
    }
}
