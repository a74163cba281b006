using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.Ticket;
using Xamarin.Forms;

namespace Ixrolia.Modules
{
    /// <summary>
    /// The app's main page: one CustomNavigationPage per tab (0 home, 1 finance, 2 requests, then
    /// special offers). The shown tab's root page is the active one, so a lazy tab starts when it
    /// is first opened.
    /// </summary>
    public class MainTabbedPage : CustomTabbedPage
    {
        public MainTabbedPage()
        {
            AddTab(new Dashboard.DashboardPage(), AppResources.Homepage, "anasayfa.png");

            AddTab(new DebtStatusPage(), AppResources.Finance, "hesabim.png");

            AddTab(new TicketPage(), AppResources.Requests, "istakibi.png");

            AddTab(new SpecialOffersPage(), AppResources.SpecialForYou, "sizeozel.png");

            CurrentPageChanged += (sender, e) => UpdateActiveTab();
        }

        private void AddTab(Page root, string title, string icon)
        {
            Children.Add(new CustomNavigationPage(root) { Title = title, IconImageSource = icon });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            UpdateActiveTab();
        }

        private void UpdateActiveTab()
        {
            foreach (var tab in Children)
            {
                var root = tab is NavigationPage navigationPage ? navigationPage.RootPage : tab;
                if (root is IActiveAware activeAware)
                    activeAware.IsActive = tab == CurrentPage;
            }
        }
    }
}
