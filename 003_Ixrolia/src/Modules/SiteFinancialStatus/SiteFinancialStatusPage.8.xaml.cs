using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
    }
}
