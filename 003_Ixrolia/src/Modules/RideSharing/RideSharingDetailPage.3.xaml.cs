using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    [XamlFilePath( "Modules/RideSharing/RideSharingDetailPage.xaml" )]
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class RideSharingDetailPage : BaseViewPage
    {

    }
}
