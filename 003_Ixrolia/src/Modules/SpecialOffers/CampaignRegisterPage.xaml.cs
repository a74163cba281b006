using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignRegisterPage : BaseViewPage
    {
    }
}
