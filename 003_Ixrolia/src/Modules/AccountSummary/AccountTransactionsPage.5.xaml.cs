using Ixrolia.Core.CoreComponents.Mappers;
using Ixrolia.Core.View;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.Payment;
using Ixrolia.Modules.ViewProperty;
using Ixrolia.Resources;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountTransactionsPage : BaseViewPage
    {
    }
}
