using System.Runtime.CompilerServices;
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlFilePath("Modules/SiteFinancialStatus/SiteFinancialStatusPage.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
    }
}
