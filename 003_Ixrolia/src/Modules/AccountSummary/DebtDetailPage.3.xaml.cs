using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Ixrolia.Core.Interfaces.Style;
using Ixrolia.Modules.BillPayment.ViewModel;
using Ixrolia.Models;
using Ixrolia.Interfaces;
using Ixrolia.Modules.Common;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtDetailPage : BaseViewPage, ITabbedPageContent
    {
    }
}
