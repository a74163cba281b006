using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountTransactionsPage : BaseViewPage
    {
    }
}
