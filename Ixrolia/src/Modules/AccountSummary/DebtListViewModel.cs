/*
 * Holds one debt list tab: the apartments, the total balance and whether the tab lists tenants,
 * all fixed at construction, plus four commands built in the constructor. Two of them navigate, to
 * the debt detail and to the transactions pages. The payment command opens the payment page with
 * the stored URL. The refresh command awaits the caller's delegate and then clears IsRefresh, so
 * the pull indicator stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.Base;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.AccountSummary
{
    /// <summary>
    /// One tab of the finance tab: the user's own apartments (IsHirer false) or their tenants.
    /// </summary>
    public class DebtListViewModel : BindableBase
    {
        private readonly IAccountSummaryService _service;
        private readonly string _paymentUrl;
        private bool _isRefresh;

        public DebtListViewModel(IAccountSummaryService service, List<ApartmentDebtDto> apartments, decimal totalBalance, bool isHirer, string paymentUrl, Func<Task> refresh)
        {
            _service = service;
            _paymentUrl = paymentUrl;
            // A null list becomes an empty one, so Apartments is never null, and the commands and
            // bindings can enumerate it.
            Apartments = apartments ?? new List<ApartmentDebtDto>();
            TotalBalance = totalBalance;
            IsHirer = isHirer;

            DebtDetailCommand = new CustomCommand(async e =>
            {
                if (e is ApartmentDebtDto apartment)
                    await NavigationManager.NavigateTo(new DebtDetailPage(apartment.ExternalId, apartment.ProfileExternalId));
            });
            InvoicesCommand = new CustomCommand(async () =>
            {
                // Only the first apartment's id is passed on. With an empty list the tap does
                // nothing.
                if (Apartments.Any())
                    await NavigationManager.NavigateTo(new AccountTransactionsPage(Apartments[0].ExternalId, null));
            });
            PaymentCommand = new CustomCommand(async () => await AccountSummaryHelper.OpenPaymentPage(_service, paymentUrl: _paymentUrl));
            RefreshCommand = new CustomCommand(async () =>
            {
                // IsRefresh is cleared only after the delegate's task completes.
                await refresh();
                IsRefresh = false;
            });
        }

        public List<ApartmentDebtDto> Apartments { get; }

        public decimal TotalBalance { get; }

        public bool IsHirer { get; }

        public bool IsRefresh { get => _isRefresh; set => SetProperty(ref _isRefresh, value); }

        public ICommand DebtDetailCommand { get; }

        public ICommand InvoicesCommand { get; }

        public ICommand PaymentCommand { get; }

        public ICommand RefreshCommand { get; }
    }
}
