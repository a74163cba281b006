/*
 * Loads the user's debt data from IAccountSummaryService and shows it as two tabs, properties at
 * index 0 and tenants at index 1, each backed by its own DebtListViewModel. The constructor calls
 * Init, which builds the tab headers before it starts the load, so TabItems exists before any tab
 * content does. LoadDebtInfo sets Currency, the two flags and TabContents from one result, and it
 * is also handed to both list view models.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.AccountSummary.Models;

namespace Ixrolia.Modules.AccountSummary
{
    /// <summary>
    /// The finance tab: the user's apartments and, when there are any, the tenants of them, each
    /// in its own tab.
    /// </summary>
    public class DebtStatusPageViewModel : BaseViewModel
    {
        private readonly IAccountSummaryService _service;
        private List<DebtListViewModel> _tabContents;
        private List<TabItem> _tabItems;
        private int _selectedTabIndex;
        private bool _hasHirer;
        private bool _hasNoApartment;
        private string _currency;

        public DebtStatusPageViewModel(IAccountSummaryService service)
        {
            _service = service;
            Init();
        }

        public List<DebtListViewModel> TabContents { get => _tabContents; set => SetProperty(ref _tabContents, value); }

        public List<TabItem> TabItems { get => _tabItems; set => SetProperty(ref _tabItems, value); }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set
            {
                // SetProperty's result ends the setter when the index did not change. Otherwise
                // every tab's IsSelected is reset, so only a tab whose Index equals the new value
                // stays selected.
                if (!SetProperty(ref _selectedTabIndex, value) || TabItems == null)
                    return;
                foreach (var tab in TabItems)
                    tab.IsSelected = tab.Index == value;
            }
        }

        /// <summary>
        /// The tab the user picked.
        /// </summary>
        public TabItem SelectedTabItem
        {
            // Looks the tab up by list position, so it relies on each TabItem's Index matching its
            // position, as Init builds them. An index out of range or a null list gives null.
            get => TabItems?.ElementAtOrDefault(SelectedTabIndex);
            set
            {
                // A null pick is ignored, and the current tab stays selected.
                if (value != null)
                    SelectedTabIndex = value.Index;
            }
        }

        public bool HasHirer { get => _hasHirer; set => SetProperty(ref _hasHirer, value); }

        public bool HasNoApartment { get => _hasNoApartment; set => SetProperty(ref _hasNoApartment, value); }

        public string Currency { get => _currency; set => SetProperty(ref _currency, value); }

        public override async void Init()
        {
            TabItems = new List<TabItem>
            {
                new TabItem { Index = 0, Title = AppResources.MyProperties, IsSelected = true },
                new TabItem { Index = 1, Title = AppResources.MyTenants }
            };
            await LoadInitData(true, LoadDebtInfo);
        }

        /// <summary>
        /// The debts and the payment page's address; a new load replaces both tabs.
        /// </summary>
        public async Task LoadDebtInfo()
        {
            // Both requests start before either is awaited, so they run at the same time. The
            // payment result is awaited only after the debt result succeeds.
            var debtResult = _service.GetDebtInfo();
            var paymentResult = _service.GetPaymentInfo();
            var result = await debtResult;
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            var debtInfo = result.Data;
            // A payment result without Data leaves PaymentUrl null.
            debtInfo.PaymentUrl = (await paymentResult).Data?.Url;
            Currency = debtInfo.Currency;
            HasHirer = debtInfo.Hirers?.Any() == true;
            // This is true only when the apartment list is null or empty and there are no hirers.
            // For example, no apartments and one hirer gives false.
            HasNoApartment = debtInfo.Apartments?.Any() != true && !HasHirer;
            // Both lists get the same PaymentUrl and LoadDebtInfo. The bool is true only for the
            // hirers list.
            TabContents = new List<DebtListViewModel>
            {
                new DebtListViewModel(_service, debtInfo.Apartments, debtInfo.ApartmentsDebtTotal, false, debtInfo.PaymentUrl, LoadDebtInfo),
                new DebtListViewModel(_service, debtInfo.Hirers, debtInfo.HirersDebtTotal, true, debtInfo.PaymentUrl, LoadDebtInfo)
            };
        }
    }
}
