/*
 * Backs the dashboard tab. The constructor stores the services, builds the commands, subscribes to
 * three refresh events and starts Init. Init runs seven loaders at once, and each writes only its
 * own properties when its service result succeeds, so a section whose call fails keeps what it
 * last showed. Setters raise change notices for the values derived from them, such as the site
 * count, the banner text and icon, and the external-service flag. Commands send taps to tabs or
 * pushed pages, and a site change replaces the whole main page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.DependencyServices;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.AccountSummary;
using Ixrolia.Modules.Ad;
using Ixrolia.Modules.Ad.Models;
using Ixrolia.Modules.Dashboard.Models;
using Ixrolia.Modules.Help;
using Ixrolia.Modules.InAppMessage;
using Ixrolia.Modules.Login;
using Ixrolia.Modules.Menu;
using Ixrolia.Modules.NewsFeed;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Modules.Register;
using Ixrolia.Modules.Reports;
using Ixrolia.Modules.Reservation;
using Ixrolia.Modules.RideSharing;
using Ixrolia.Modules.Shipment;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Modules.SiteBoard;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Modules.SiteFinancialStatus;
using Ixrolia.Modules.SiteSpecific;
using Ixrolia.Modules.Survey;
using Ixrolia.Modules.Ticket;
using Ixrolia.Modules.Visitor;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Modules.Dashboard
{
    /// <summary>
    /// The home tab of the current site: the balance on it, its menu, the latest board posts,
    /// campaigns and news; the picker changes the site, which starts the app anew on it. The site's in-app
    /// message, if the user has not answered it, shows over the page once it has loaded.
    /// </summary>
    public class DashboardPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The number of board posts, news items and campaigns asked for in each request: 5 of
        /// each.
        /// </summary>
        private const int ItemCount = 5;

        private readonly IDashboardService _dashboardService;
        private readonly INewsFeedService _newsFeedService;
        private readonly ISiteBoardService _siteBoardService;
        private readonly IAccountSummaryService _accountSummaryService;
        private readonly IMenuService _menuService;
        private readonly ISpecialOfferService _specialOfferService;
        private readonly ILoginService _loginService;
        private List<SiteItem> _sites;
        private DashboardDto _dashboardDetail;
        private bool _isBalanceHidden;
        private List<MenuItemDto> _menuItems;
        private List<SiteBoardDto> _boardItems;
        private bool _isBoardItemNotFoundVisible;
        private List<NewsDto> _feeds;
        private bool _isFeedNotFoundVisible;
        private List<CampaignDto> _campaigns;
        /// <summary>
        /// No property wraps this field, so GetExternalService raises HasExternalService by hand,
        /// and ExternalServiceCommand reads its Url.
        /// </summary>
        private ExternalServiceDto _externalService;

        public DashboardPageViewModel(IDashboardService dashboardService, INewsFeedService newsFeedService, ISiteBoardService siteBoardService,
            IAccountSummaryService accountSummaryService, IMenuService menuService, ISpecialOfferService specialOfferService, ILoginService loginService)
        {
            _dashboardService = dashboardService;
            _newsFeedService = newsFeedService;
            _siteBoardService = siteBoardService;
            _accountSummaryService = accountSummaryService;
            _menuService = menuService;
            _specialOfferService = specialOfferService;
            _loginService = loginService;
            InitCommands();
            // DashboardRefresh reruns the whole Init. The other two events reload only the board
            // or the feeds, without the loading flag and without the in-app message.
            Event.Subscribe(EventType.DashboardRefresh, Init);
            Event.Subscribe(EventType.DashboardRefreshSiteBoard, async () => await GetBoardItems());
            Event.Subscribe(EventType.DashboardRefreshFeeds, async () => await GetFeeds());
            // Init is async void, so the constructor returns at Init's first await and the
            // sections fill in later.
            Init();
        }

        public List<SiteItem> Sites
        {
            get => _sites;
            set
            {
                SetProperty(ref _sites, value);
                // HasMultipleSite is computed from Sites, so it has to be raised here or the
                // picker would keep its old state.
                OnPropertyChanged(nameof(HasMultipleSite));
            }
        }

        /// <summary>
        /// Read once when the view model is built. It is a plain auto property that raises no
        /// change notice.
        /// </summary>
        public SiteItem SelectedSite { get; set; } = LoginProvider.GetCurrentSite();

        /// <summary>
        /// Null Sites gives a lifted comparison that is false. One site gives false, and two or
        /// more give true.
        /// </summary>
        public bool HasMultipleSite => Sites?.Count > 1;

        public DashboardDto DashboardDetail
        {
            get => _dashboardDetail;
            set
            {
                SetProperty(ref _dashboardDetail, value);
                // The banner text and icon are both computed from DashboardDetail, so they are
                // raised after it is set.
                OnPropertyChanged(nameof(BalanceBannerDescription));
                OnPropertyChanged(nameof(BalanceBannerIconSource));
            }
        }

        public bool IsBalanceHidden { get => _isBalanceHidden; set => SetProperty(ref _isBalanceHidden, value); }

        /// <summary>
        /// With a stored card the banner offers an automatic payment order, without one card payment.
        /// </summary>
        public string BalanceBannerDescription => DashboardDetail?.UserHasStoredCard == true ? AppResources.AutomaticPaymentOrder : AppResources.EasyToPayByCreditCard;

        /// <summary>
        /// Same rule as the description: a null DashboardDetail or no stored card gives the
        /// card-payment icon.
        /// </summary>
        public string BalanceBannerIconSource => DashboardDetail?.UserHasStoredCard == true ? "AutomaticPayment.svg" : "CreditCardPayment.svg";

        public List<MenuItemDto> MenuItems { get => _menuItems; set => SetProperty(ref _menuItems, value); }

        public List<SiteBoardDto> BoardItems { get => _boardItems; set => SetProperty(ref _boardItems, value); }

        public bool IsBoardItemNotFoundVisible { get => _isBoardItemNotFoundVisible; set => SetProperty(ref _isBoardItemNotFoundVisible, value); }

        public List<NewsDto> Feeds { get => _feeds; set => SetProperty(ref _feeds, value); }

        public bool IsFeedNotFoundVisible { get => _isFeedNotFoundVisible; set => SetProperty(ref _isFeedNotFoundVisible, value); }

        public List<CampaignDto> Campaigns { get => _campaigns; set => SetProperty(ref _campaigns, value); }

        /// <summary>
        /// True only for a loaded service with a non-empty Url. A null service or a null Url gives
        /// false.
        /// </summary>
        public bool HasExternalService => !string.IsNullOrEmpty(_externalService?.Url);

        public ICommand SiteChangeCommand { get; set; }
        public ICommand JoinSiteCommand { get; set; }
        public ICommand SecondTabCommand { get; set; }
        public ICommand CreditCardsCommand { get; set; }
        public ICommand PaymentCommand { get; set; }
        public ICommand MenuCommand { get; set; }
        public ICommand SiteBoardDetailCommand { get; set; }
        public ICommand SiteBoardOptionsCommand { get; set; }
        public ICommand FeedDetailCommand { get; set; }
        public ICommand VelledorLifeCommand { get; set; }
        public ICommand ExternalServiceCommand { get; set; }
        public ICommand SpecialOffersCommand { get; set; }
        public ICommand CampaignDetailCommand { get; set; }

        /// <summary>
        /// Loads every section at once; the placeholders show until all of them are in.
        /// </summary>
        public override async void Init()
        {
            // Read before the loading flag goes up, so the balance visibility is already set while
            // the placeholders show.
            IsBalanceHidden = await CacheHelper.GetAsync<bool>(CacheKeys.IsBalanceHidden);
            IsDataLoading = true;
            try
            {
                // The loaders share no state, so their order does not matter. If one throws, the
                // finally still clears the loading flag, but the in-app message step below is
                // skipped.
                await Task.WhenAll(GetSites(), GetDashboard(), GetMenuItems(), GetBoardItems(), GetFeeds(), GetCampaigns(), GetExternalService());
            }
            finally
            {
                IsDataLoading = false;
            }
            // Runs only after the loading flag is cleared, so the bottom sheet opens over a loaded
            // page.
            await ShowInAppMessage();
        }

        protected override void InitCommands()
        {
            SiteChangeCommand = new CustomCommand(async site =>
            {
                // Any argument that is not a SiteItem is ignored.
                if (!(site is SiteItem selectedSite))
                    return;

                // The new site is stored first, then the two App flags are cleared, and only then
                // is the main page swapped for a startup page built with that site and the current
                // user.
                await LoginProvider.SetCurrentSite(selectedSite);
                App.IsMainPageInited = false;
                App.CanPushNotificationNavigate = false;
                NavigationManager.SetToMainPage(new AppStartupPage(selectedSite, false, null, LoginProvider.GetUser()));
            });
            JoinSiteCommand = new CustomCommand(async () =>
            {
                // The action popup is closed before the register page is pushed.
                await DialogManager.CloseActionPopup();
                await NavigationManager.NavigateTo(new RegisterMatchedSitePage(false));
            });
            // SecondTabCommand and CreditCardsCommand both switch to tab index 1.
            SecondTabCommand = new CustomCommand(() => NavigationManager.NavigateToTabIndex(1));
            // The cards and their payment orders are on the finance tab.
            CreditCardsCommand = new CustomCommand(() => NavigationManager.NavigateToTabIndex(1));
            PaymentCommand = new CustomCommand(async () =>
            {
                // The analytics event is tracked before the payment page opens.
                AnalyticsHelper.TrackAppEvent(EventCategory.DashboardAccountTabPayment);
                await AccountSummaryHelper.OpenPaymentPage(_accountSummaryService);
            });
            // Any other menu entry goes through GetMenuPage. A type that maps to null, or an
            // argument that is not a MenuItemDto, does nothing.
            MenuCommand = new CustomCommand(async item =>
            {
                // The special offers and the requests have their own tabs.
                if (item is MenuItemDto { Type: MenuType.SpecialOffer })
                    NavigationManager.NavigateToTabItem(typeof(SpecialOffersPage));
                else if (item is MenuItemDto { Type: MenuType.Ticket })
                    NavigationManager.NavigateToTabItem(typeof(TicketPage));
                else if (item is MenuItemDto menuItem && GetMenuPage(menuItem) is Page page)
                    await NavigationManager.NavigateTo(page);
            });
            SiteBoardDetailCommand = new CustomCommand(async item =>
            {
                // Ad, help and ride-sharing posts each open their own detail page by ExternalId.
                // Any other post type or argument does nothing.
                if (item is SiteBoardDto { PostType: BoardPostType.Ad } ad)
                    await NavigationManager.NavigateTo(new AdPreviewPage(ad.ExternalId));
                else if (item is SiteBoardDto { PostType: BoardPostType.Help } help)
                    await NavigationManager.NavigateTo(new HelpDetailPage(help.ExternalId));
                else if (item is SiteBoardDto { PostType: BoardPostType.RideSharing } ride)
                    await NavigationManager.NavigateTo(new RideSharingDetailPage(ride.ExternalId));
            });
            SiteBoardOptionsCommand = new CustomCommand(async () => await NavigationManager.NavigateToMyBoard());
            FeedDetailCommand = new CustomCommand(async item =>
            {
                // A non-NewsDto argument returns before any analytics event is tracked.
                if (!(item is NewsDto news))
                    return;

                AnalyticsHelper.TrackAppEvent(EventCategory.DashboardFeedDetail);
                await NavigationManager.NavigateTo(NewsFeedExtensions.GetDetailPage(news));
            });
            // The membership is shown on the special offers tab.
            VelledorLifeCommand = new CustomCommand(() => NavigationManager.NavigateToTabItem(typeof(SpecialOffersPage)));
            // Url is read when the command runs, so it opens the address from the latest
            // successful load.
            ExternalServiceCommand = new CustomCommand(async () => await Launcher.OpenAsync(_externalService.Url));
            SpecialOffersCommand = new CustomCommand(() =>
            {
                AnalyticsHelper.TrackAppEvent(EventCategory.DashboardAllCampaign);
                NavigationManager.NavigateToTabItem(typeof(SpecialOffersPage));
            });
            CampaignDetailCommand = new CustomCommand(async item =>
            {
                // Arguments other than a CampaignDto are ignored.
                if (item is CampaignDto campaign)
                    await NavigationManager.NavigateTo(new CampaignDetailPage(campaign.ExternalId));
            });
        }

        /// <summary>
        /// The page a menu entry opens, of the pages the app has.
        /// </summary>
        private static Page GetMenuPage(MenuItemDto menuItem) => menuItem.Type switch
        {
            MenuType.NewsFeed => new NewsFeedPage(),
            MenuType.SiteFinancialStatus => new SiteFinancialStatusPage(),
            MenuType.Reports => new ReportsPage(),
            MenuType.SitePage => new SiteSpecificPage(menuItem),
            MenuType.Reservation => new ReservationPage(),
            MenuType.CargoTracking => new ShipmentsPage(),
            MenuType.Survey => new SurveyPage(),
            MenuType.Visitor => new VisitorPage(),
            _ => null
        };

        private async Task GetCampaigns()
        {
            // Asks for the first ItemCount campaigns of the Campaign type. On failure the previous
            // list stays.
            var result = await _specialOfferService.GetCampaigns(CampaignType.Campaign, ItemCount);
            if (result.Success)
                Campaigns = result.Data;
        }

        private async Task GetExternalService()
        {
            var result = await _specialOfferService.GetExternalServices();
            // On failure both the field and the flag keep their earlier values.
            if (!result.Success)
                return;

            _externalService = result.Data;
            OnPropertyChanged(nameof(HasExternalService));
        }

        private async Task GetSites()
        {
            // Active sites over all profile types. This loader, like the campaign and
            // external-service loaders, skips ControlServiceResult and simply keeps the old list
            // on failure.
            var result = await _loginService.GetSites(State.Active, UserProfileType.All);
            if (result.Success)
                Sites = result.Data;
        }

        private async Task GetDashboard()
        {
            var result = await _dashboardService.GetDashboard();
            // The result goes to ControlServiceResult before its success is checked; the
            // dashboard, menu, board and feed loaders share this pattern.
            await ControlServiceResult(result, true);
            if (result.Success)
                DashboardDetail = result.Data;
        }

        private async Task GetMenuItems()
        {
            // forceRefresh makes every Init fetch the menu again, so a site change or a
            // DashboardRefresh picks up new entries.
            var result = await _menuService.GetMenuItems(forceRefresh: true);
            await ControlServiceResult(result, true);
            if (result.Success)
                MenuItems = result.Data;
        }

        private async Task GetBoardItems()
        {
            // Asks for newest-first posts of every post type, category and sales type: ItemCount
            // items from offset 0, so the first five.
            var result = await _siteBoardService.GetSiteBoardItems(null, BoardSortType.Newest, BoardListType.BoardPost, BoardPostType.All, BoardCategoryType.All, SalesType.All, ItemCount, 0);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            BoardItems = result.Data;
            // Null or empty Data gives true. For example, 0 posts shows the not-found text and 3
            // posts hides it. Both properties change only on success.
            IsBoardItemNotFoundVisible = result.Data?.Any() != true;
        }

        private async Task GetFeeds()
        {
            var result = await _newsFeedService.GetNewsFeed(ItemCount);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            Feeds = result.Data;
            // Same rule as the board: a null or empty feed list shows the not-found text.
            IsFeedNotFoundVisible = result.Data?.Any() != true;
        }

        private async Task ShowInAppMessage()
        {
            var result = await _dashboardService.GetInAppMessageInfo();
            // Shown as a full-page bottom sheet only when the call succeeds and returns a message.
            // A null Data shows nothing.
            if (result.Success && result.Data != null)
                DialogManager.ShowBottomSheet(new InAppMessageView(result.Data), isFullPage: true);
        }
    }
}
