using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtDetailPage : BaseViewPage, ITabbedPageContent
    {
    }
}
