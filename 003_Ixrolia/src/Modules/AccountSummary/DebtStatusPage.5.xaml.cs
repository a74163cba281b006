using Ixrolia.Core.Repo;
using Ixrolia.Core.Service;
using Ixrolia.Core.Utility;
using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Ixrolia.Modules.Account;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.Dashboard;
using Ixrolia.Styles;
using Ixrolia.Styles.Droid;
using Ixrolia.ViewModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtStatusPage : BaseViewPage, ITabbedPageContent
    {
    }
}
