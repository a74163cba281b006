using Ixrolia.Analytics.Constants;
using Ixrolia.Analytics.Data;
using Ixrolia.Application.Constants;
using Ixrolia.Constants;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Data;
using Ixrolia.Helpers;
using Ixrolia.Interfaces;
using Ixrolia.Managers;
using Ixrolia.Modules.Dashboard.Models;
using Ixrolia.Modules.NewsFeed;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Modules.ReferralSystem.Models;
using Ixrolia.Modules.Shared.ViewModel;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Realm.Modules.News;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
    }
}
