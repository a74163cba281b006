/*
 * Loads and shows the debt detail of one apartment for one profile. The constructor stores the two
 * ids and the service, then calls Init, which builds the invoice command and starts an async load
 * through LoadInitData with LoadDetail. Setting Detail also re-raises Currency and HasExecution,
 * because both are computed from it. The invoice command passes the profile, the currency and
 * whether the tapped invoice belongs to an execution category.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.AccountSummary.Models;

namespace Ixrolia.Modules.AccountSummary
{
    /// <summary>
    /// The debt of one apartment (as one of its profiles): its categories and their unpaid
    /// invoices.
    /// </summary>
    public class DebtDetailPageViewModel : BaseViewModel
    {
        private readonly string _apartmentExternalId;
        private readonly string _profileExternalId;
        private readonly IAccountSummaryService _service;
        private ApartmentDebtDetailDto _detail;

        public DebtDetailPageViewModel(string apartmentExternalId, string profileExternalId, IAccountSummaryService service)
        {
            _apartmentExternalId = apartmentExternalId;
            _profileExternalId = profileExternalId;
            _service = service;
            Init();
        }

        public ApartmentDebtDetailDto Detail
        {
            get => _detail;
            set
            {
                // Currency and HasExecution have no fields of their own, so they are raised on
                // every set, whatever SetProperty decides.
                SetProperty(ref _detail, value);
                OnPropertyChanged(nameof(Currency));
                OnPropertyChanged(nameof(HasExecution));
            }
        }

        public string Currency => Detail?.Currency;

        public bool HasExecution => Detail?.ExecutionCategories?.Any() == true;

        public ICommand InvoiceDetailCommand { get; private set; }

        /// <summary>
        /// The constructor calls this async void method, so construction returns before the load
        /// ends, and Detail stays null until LoadDetail sets it.
        /// </summary>
        public override async void Init()
        {
            InitCommands();
            await LoadInitData(true, LoadDetail);
        }

        protected override void InitCommands()
        {
            InvoiceDetailCommand = new CustomCommand(async e =>
            {
                // The last argument is true only when Contains finds this invoice in some
                // execution category's list. A null list counts as not found.
                if (e is InvoiceDto invoice)
                    await AccountSummaryHelper.ShowInvoiceDetail(_service, invoice.ExternalId, _profileExternalId, Currency,
                        Detail.ExecutionCategories?.Any(c => c.Invoices?.Contains(invoice) == true) == true);
            });
        }

        private async Task LoadDetail()
        {
            var result = await _service.GetDebtDetail(_apartmentExternalId, _profileExternalId);
            await ControlServiceResult(result, true);
            // A failed result leaves Detail at its previous value.
            if (result.Success)
                Detail = result.Data;
        }
    }
}
