/*
 * Shows a site's finances in tabs that depend on the user's permissions. Init runs LoadTabs, which
 * fetches the permissions, builds the parallel TabItems and TabContents lists, records which
 * charts may be loaded, and loads the cashes and the first page of invoices. Setting
 * ValidatableFilter, first to six months inside LoadTabs and again whenever a different range is
 * chosen, starts a reload of every recorded chart without waiting for it. Invoices arrive a page
 * at a time through the base pagination, which is wired to GetPaidInvoices. Each service result
 * goes through ControlServiceResult and is applied only when it succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.IOC;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Ixrolia.Utility;
using MvvmHelpers;
using Xamarin.Forms;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    /// <summary>
    /// The site's finances: a tab for each view the server permits (cash, finance charts, income
    /// and expense distribution, invoices to be paid). The charts share one month range filter.
    /// </summary>
    public class SiteFinancialStatusPageViewModel : BaseViewModel
    {
        private readonly ISiteFinancialStatusService _service;
        private readonly CollectionView _tabs;
        /// <summary>
        /// The charts the permissions allow, filled by LoadTabs in a fixed order; each change of
        /// the month range reloads every entry, and an empty list reloads nothing.
        /// </summary>
        private List<ChartType> _charts = new List<ChartType>();
        /// <summary>
        /// Holds the type of the tab at the same index in _tabItems, so one SelectedTabIndex
        /// addresses both lists.
        /// </summary>
        private List<SiteFinanceTabType> _tabContents;
        private List<TabItem> _tabItems;
        private int _selectedTabIndex;
        private CashesDto _cashes;
        private ChartSource _financeChartSource;
        private ChartSource _contributionChartSource;
        private ChartSource _expenseDistributionChartSource;
        private ChartSource _incomeDistiributionChartSource;
        private List<KeyValueDto> _filterItems;
        private KeyValueDto _validatableFilter;
        private PaidInvoice _invoice;
        private bool _notFoundIsVisible;

        /// <summary>
        /// Sets itself as the page's binding context; the tab bar scrolls to the chosen tab. The
        /// page's navigation and root page are not needed beyond that.
        /// </summary>
        public SiteFinancialStatusPageViewModel(BaseViewPage page, INavigation navigation, Page rootPage, CollectionView tabs)
        {
            _service = AppContainer.Instance.Resolve<ISiteFinancialStatusService>();
            _tabs = tabs;
            InitCommands();
            // The base pagination calls GetPaidInvoices without arguments, which appends the next
            // page rather than starting over.
            InitPagination(() => GetPaidInvoices(), TakeCount);
            page.BindingContext = this;
            // Lets the page's loading indicator follow IsPageLoading while the load helpers run.
            page.SetBinding(BaseViewPage.IsLoadingProperty, new Binding(nameof(IsPageLoading), source: this));
            // Runs last, after the binding context and pagination exist, so the first load can
            // show its loading state.
            Init();
        }

        public List<SiteFinanceTabType> TabContents { get => _tabContents; set => SetProperty(ref _tabContents, value); }

        public List<TabItem> TabItems { get => _tabItems; set => SetProperty(ref _tabItems, value); }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                // SetProperty returns false for an unchanged index, so choosing the current tab
                // again neither updates the flags nor scrolls; before LoadTabs fills TabItems,
                // only the index is stored.
                if (!SetProperty(ref _selectedTabIndex, value) || TabItems == null)
                    return;
                foreach (var tab in TabItems)
                    tab.IsSelected = tab.Index == value;
                _tabs.ScrollTo(value, position: ScrollToPosition.Center);
            }
        }

        public TabItem SelectedTabItem
        {
            get => TabItems?.ElementAtOrDefault(SelectedTabIndex);
            set
            {
                if (value != null)
                    SelectedTabIndex = value.Index;
            }
        }

        public CashesDto Cashes { get => _cashes; set => SetProperty(ref _cashes, value); }

        public ChartSource FinanceChartSource { get => _financeChartSource; set => SetProperty(ref _financeChartSource, value); }

        public ChartSource ContributionChartSource { get => _contributionChartSource; set => SetProperty(ref _contributionChartSource, value); }

        public ChartSource ExpenseDistributionChartSource { get => _expenseDistributionChartSource; set => SetProperty(ref _expenseDistributionChartSource, value); }

        public ChartSource IncomeDistiributionChartSource { get => _incomeDistiributionChartSource; set => SetProperty(ref _incomeDistiributionChartSource, value); }

        /// <summary>
        /// The month ranges the charts offer: the last 1, 3, 6 or 12 months.
        /// </summary>
        public List<KeyValueDto> FilterItems { get => _filterItems; set => SetProperty(ref _filterItems, value); }

        /// <summary>
        /// The chosen month range; choosing one reloads every chart shown. A chart template that
        /// only passes its choice on gives null when it is made, which chooses nothing.
        /// </summary>
        public KeyValueDto ValidatableFilter
        {
            get => _validatableFilter;
            set
            {
                // A null or an unchanged range reloads nothing. A property setter cannot await, so
                // the loads are started and their task is discarded; each chart becomes its own
                // Func<Task> because LoadPartialData runs delegates.
                if (value != null && SetProperty(ref _validatableFilter, value))
                    _ = LoadPartialData(true, _charts.Select(chart => (Func<Task>)(() => LoadChart(chart))).ToArray());
            }
        }

        /// <summary>
        /// The total and currency of the invoices to be paid; their pages gather in UnpaidInvoices.
        /// </summary>
        public PaidInvoice Invoice { get => _invoice; set => SetProperty(ref _invoice, value); }

        public ObservableRangeCollection<PaidInvoiceItem> UnpaidInvoices { get; } = new ObservableRangeCollection<PaidInvoiceItem>();

        public bool NotFoundIsVisible { get => _notFoundIsVisible; set => SetProperty(ref _notFoundIsVisible, value); }

        public ICommand RefreshCommand { get; set; }

        public ICommand PaidInvoiceDetailCommand { get; set; }

        public override async void Init()
        {
            await LoadInitData(true, LoadTabs);
        }

        protected override void InitCommands()
        {
            // The chosen load starts while the argument is evaluated. On the Cash tab it reloads
            // the cashes; on any other tab, charts included, it restarts the invoice list from the
            // first page.
            RefreshCommand = new CustomCommand(async () => await LoadRefreshData(false,
                TabContents?.ElementAtOrDefault(SelectedTabIndex) == SiteFinanceTabType.Cash ? GetCashes() : GetPaidInvoices(true)));
            // The command parameter must be a PaidInvoiceItem, or the cast throws.
            PaidInvoiceDetailCommand = new CustomCommand(async item => await LoadPartialData(true, () => ShowPaidInvoice((PaidInvoiceItem)item)));
        }

        /// <summary>
        /// The tabs the user's permissions allow, then the data of each.
        /// </summary>
        private async Task LoadTabs()
        {
            var result = await _service.GetChartPermissions();
            // If the permissions cannot be read, no tabs, charts or filter are set up.
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            var permission = result.Data;
            // Only permitted tabs remain, in this order. The finance chart tab appears if either
            // of its two charts is allowed.
            var tabs = new List<(SiteFinanceTabType Type, bool IsPermitted, string Title)>
            {
                (SiteFinanceTabType.Cash, permission.HasCashPermission, AppResources.AccountBalances),
                (SiteFinanceTabType.FinanceChart, permission.HasSiteFinancePermission || permission.HasSubscriptionChartPermission, AppResources.AccountChart),
                (SiteFinanceTabType.ExpenseDistributionChart, permission.HasCostAndIncomeChartPermission, AppResources.IncomeExpenseSituation),
                (SiteFinanceTabType.PaidInvoices, permission.HasUnpaidInvoicesPermission, AppResources.InvoicesToBePaid)
            }.Where(tab => tab.IsPermitted).ToList();
            // Indexes count positions in the filtered list. For example, without cash permission
            // the finance chart tab gets index 0 and starts selected.
            TabItems = tabs.Select((tab, index) => new TabItem { Index = index, Title = tab.Title, IsSelected = index == 0 }).ToList();
            TabContents = tabs.Select(tab => tab.Type).ToList();

            // The finance chart tab can therefore hold one or both of Finance and Contribution,
            // while the cost and income permission always adds Expense and Income together.
            if (permission.HasSiteFinancePermission)
                _charts.Add(ChartType.Finance);
            if (permission.HasSubscriptionChartPermission)
                _charts.Add(ChartType.Contribution);
            if (permission.HasCostAndIncomeChartPermission)
                _charts.AddRange(new[] { ChartType.Expense, ChartType.Income });
            // The Id is the month count passed to the chart services; only the one-month entry
            // uses its own label.
            FilterItems = new[] { 1, 3, 6, 12 }.Select(months => new KeyValueDto { Id = months, Value = months == 1 ? AppResources.LastMonth : $"{months} {AppResources.Month}" }).ToList();
            // Index 2 is the six-month range. Setting it here starts the chart loads, and LoadTabs
            // does not wait for them.
            ValidatableFilter = FilterItems[2];

            var loads = new List<Task>();
            if (permission.HasCashPermission)
                loads.Add(GetCashes());
            if (permission.HasUnpaidInvoicesPermission)
                loads.Add(GetPaidInvoices(true));
            // Cashes and invoices load at the same time; with neither permitted, the empty list
            // completes at once.
            await Task.WhenAll(loads);
        }

        private async Task GetCashes()
        {
            var result = await _service.GetCashes();
            await ControlServiceResult(result, true);
            if (result.Success)
                Cashes = result.Data;
        }

        private async Task LoadChart(ChartType chart)
        {
            // Relies on ValidatableFilter having been set, which LoadTabs does before any chart is
            // requested.
            var months = ValidatableFilter.Id;
            // Any type other than Finance, Contribution or Expense is fetched as the income
            // distribution chart.
            var result = await (chart == ChartType.Finance ? _service.GetFinanceChart(months)
                : chart == ChartType.Contribution ? _service.GetContributionChart(months)
                : chart == ChartType.Expense ? _service.GetExpenseDistributionChart(months)
                : _service.GetIncomeDistributionChart(months));
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            if (chart == ChartType.Finance)
                FinanceChartSource = result.Data;
            else if (chart == ChartType.Contribution)
                ContributionChartSource = result.Data;
            else if (chart == ChartType.Expense)
                ExpenseDistributionChartSource = result.Data;
            else
                IncomeDistiributionChartSource = result.Data;
        }

        /// <summary>
        /// The next page of the invoices to be paid, or the first again.
        /// </summary>
        public async Task GetPaidInvoices(bool shouldClearList = false)
        {
            // The offset is the number of items already loaded: with 45 shown, the next page skips
            // 45, while a restart skips 0.
            var result = await _service.GetPaidInvoices(TakeCount, shouldClearList ? 0 : UnpaidInvoices.Count);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            Invoice = result.Data;
            // A missing list counts as an empty page.
            var items = result.Data.UnpaidInvoices ?? new List<PaidInvoiceItem>();
            // A page shorter than TakeCount marks the end, so the pagination stops asking for
            // more.
            EndOfPage = items.Count < TakeCount;
            // The list is cleared only after the new page has arrived, so the old items stay
            // visible during the request.
            if (shouldClearList)
                UnpaidInvoices.Clear();
            UnpaidInvoices.AddRange(items);
            // The not-found message depends on the whole list, not on the last page.
            NotFoundIsVisible = !UnpaidInvoices.Any();
        }

        private async Task ShowPaidInvoice(PaidInvoiceItem item)
        {
            var result = await _service.GetPaidInvoice(item.Guid);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            // The detail takes its currency from the list's latest total; before any invoice page
            // has loaded, it is null.
            result.Data.Currency = Invoice?.Currency;
            await DialogManager.ShowCustomInformationPopup(new PaidInvoiceDetailPopup { BindingContext = result.Data });
        }
    }
}
