using FFImageLoading;
using Ixrolia.Bridge.Toast;
using Ixrolia.Core.Bridge;
using Ixrolia.Core.Bridge.Model;
using Ixrolia.Core.Services;
using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Ixrolia.Interfaces.Navigation;
using Ixrolia.Modules.Complaints.Models;
using Ixrolia.Modules.Dashboard.Services.Dashboard;
using Ixrolia.Modules.Dashboard.Services.Suggestion;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.SiteBoard.Services;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Modules.UtilityComplaints.Services.Status;
using Ixrolia.Styles.BaseStyle.Styles;
using Syncfusion.SfPullToRefresh.XForms;
using Syncfusion.XForms.SfPullToRefresh;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PullToRequestRefreshCommand = Ixrolia.Modules.Dashboard.Command.PullToRequestRefreshCommand;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
    }
}
