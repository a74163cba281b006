using Ixrolia.Core.Data;
using Ixrolia.Core.View;
using Ixrolia.Message.Dto;
using Ixrolia.Message.Dto.Response;
using Ixrolia.Modules.RideSharing.Models;
using Ixrolia.Modules.RideSharing.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingDetailPage : BaseViewPage
    {
    }
}
