using Ixrolia.Core.Http;
using Ixrolia.Core.View;
using Ixrolia.Enums;
using Ixrolia.Extensions;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
    }

}
