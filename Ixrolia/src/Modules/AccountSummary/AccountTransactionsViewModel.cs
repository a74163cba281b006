/*
 * Loads an account statement for a profile over a date range, then the categories of one selected
 * apartment, split into regular and execution lists. The constructor stores the ids and calls
 * Init, which builds the commands, creates the filter popup around ApplyFilterCommand, seeds the
 * date range from the filter and loads the data. Applying the filter reloads everything for the
 * new range, while choosing an apartment reloads only its categories. StartDate, EndDate and
 * SelectedApartment are shared state that every service call reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.DependencyServices;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.AccountSummary.Popups;
using Ixrolia.Utility;

namespace Ixrolia.Modules.AccountSummary
{
    /// <summary>
    /// The account statement of the user's apartments (or of one profile) over a date range:
    /// totals, one tile per apartment and the selected apartment's transactions by category.
    /// </summary>
    public class AccountTransactionsViewModel : BaseViewModel
    {
        private readonly string _apartmentExternalId;
        private readonly string _profileExternalId;
        private readonly IAccountSummaryService _service;
        private TransactionInfoDto _transactionInfo;
        private TransactionApartmentDto _selectedApartment;
        private List<TransactionCategoryDto> _transactionCategories;
        private List<TransactionCategoryDto> _executionCategories;

        public AccountTransactionsViewModel(string apartmentExternalId, string profileExternalId, IAccountSummaryService service)
        {
            _apartmentExternalId = apartmentExternalId;
            _profileExternalId = profileExternalId;
            _service = service;
            // Init is async void, so the constructor returns before the first load has finished.
            Init();
        }

        public TransactionInfoDto TransactionInfo
        {
            get => _transactionInfo;
            set
            {
                SetProperty(ref _transactionInfo, value);
                // HasSingleApartment is computed from TransactionInfo and has no setter, so its
                // change has to be raised here.
                OnPropertyChanged(nameof(HasSingleApartment));
            }
        }

        /// <summary>
        /// A null TransactionInfo or Apartments gives null, which does not equal 1, so the result
        /// is false.
        /// </summary>
        public bool HasSingleApartment => TransactionInfo?.Apartments?.Count == 1;

        public TransactionApartmentDto SelectedApartment { get => _selectedApartment; set => SetProperty(ref _selectedApartment, value); }

        public List<TransactionCategoryDto> TransactionCategories
        {
            get => _transactionCategories;
            set
            {
                SetProperty(ref _transactionCategories, value);
                OnPropertyChanged(nameof(HasCategory));
            }
        }

        public List<TransactionCategoryDto> ExecutionCategories
        {
            get => _executionCategories;
            set
            {
                SetProperty(ref _executionCategories, value);
                OnPropertyChanged(nameof(HasExecution));
            }
        }

        /// <summary>
        /// A null list compares null with true and yields false, the same as an empty one.
        /// </summary>
        public bool HasCategory => TransactionCategories?.Any() == true;

        public bool HasExecution => ExecutionCategories?.Any() == true;

        /// <summary>
        /// The range shown; the filter's Apply sets it.
        /// </summary>
        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }

        public TransactionFilterPopupModel TransactionFilterPopupModel { get; private set; }

        public ICommand FilterCommand { get; private set; }
        public ICommand ApplyFilterCommand { get; private set; }
        public ICommand ApartmentSelectCommand { get; private set; }
        public ICommand InvoiceDetailCommand { get; private set; }
        public ICommand SendSummaryCommand { get; private set; }

        public override async void Init()
        {
            InitCommands();
            // InitCommands has to run first, because ApplyFilterCommand is handed to the popup
            // model here and would otherwise still be null.
            TransactionFilterPopupModel = new TransactionFilterPopupModel(new TransactionFilterPopup(), ApplyFilterCommand);
            TransactionFilterPopupModel.TransactionFilterPopup.BindingContext = TransactionFilterPopupModel;
            // The filter model must start with both dates set; a null date throws on .Value.
            StartDate = TransactionFilterPopupModel.FilterModel.StartDate.Value;
            EndDate = TransactionFilterPopupModel.FilterModel.EndDate.Value;
            await LoadInitData(true, LoadTransactionInfo);
        }

        protected override void InitCommands()
        {
            FilterCommand = new CustomCommand(async () =>
                await DialogManager.ShowCustomInformationPopup(TransactionFilterPopupModel.TransactionFilterPopup));

            ApplyFilterCommand = new CustomCommand(async () =>
            {
                var filter = TransactionFilterPopupModel.FilterModel;
                // An invalid filter returns here, leaving the shown range and the open popup
                // unchanged.
                if (!filter.Validate())
                    return;
                // The dates are set before the reload so that LoadTransactionInfo requests the new
                // range.
                StartDate = filter.StartDate.Value;
                EndDate = filter.EndDate.Value;
                await DialogManager.CloseActionPopup();
                await LoadPartialData(true, LoadTransactionInfo);
            });

            ApartmentSelectCommand = new CustomCommand(async e =>
            {
                // Tapping the apartment that is already selected does nothing, which avoids a
                // needless reload.
                if (e is TransactionApartmentDto apartment && apartment != SelectedApartment)
                {
                    // Select runs first so that LoadCategories queries the newly chosen apartment.
                    Select(apartment);
                    await LoadPartialData(true, LoadCategories);
                }
            });

            InvoiceDetailCommand = new CustomCommand(async e =>
            {
                // The last argument is true when the invoice is found in any execution category's
                // invoice list.
                if (e is TransactionInvoiceDto invoice)
                    await AccountSummaryHelper.ShowInvoiceDetail(_service, invoice.ExternalId, ProfileExternalId, TransactionInfo?.Currency,
                        ExecutionCategories?.Any(c => c.Invoices?.Contains(invoice) == true) == true);
            });

            SendSummaryCommand = new CustomCommand(async () =>
            {
                // The summary mail needs an apartment, so without a selection the command does
                // nothing.
                if (SelectedApartment == null)
                    return;
                AnalyticsHelper.TrackAppEvent(EventCategory.MyAccountSendSummaryButton);
                var result = await _service.SendSummaryMail(LoginProvider.GetUser()?.EmailAddress, SelectedApartment.ExternalId, ProfileExternalId, StartDate, EndDate);
                await ControlServiceResult(result, true);
                if (result.Success)
                    DialogManager.ShowToast(AppResources.YourAccountStatementSent, TimeSpan.FromSeconds(3), CustomControls.ToastType.Success);
            });
        }

        /// <summary>
        /// The profile of the selected apartment, or the one the page was opened for.
        /// </summary>
        private string ProfileExternalId => SelectedApartment?.ProfileExternalId ?? _profileExternalId;

        private async Task LoadTransactionInfo()
        {
            // The profile id passed to the page is used here, not ProfileExternalId, so the
            // statement covers that profile whatever apartment is selected.
            var result = await _service.GetTransactionInfo(_profileExternalId, StartDate, EndDate);
            await ControlServiceResult(result, true);
            if (!result.Success)
                return;

            TransactionInfo = result.Data;
            var apartments = TransactionInfo.Apartments ?? new List<TransactionApartmentDto>();
            // The current selection is kept across reloads, and on the first load the apartment id
            // the page was opened for is used. For example, if B is selected and the reload
            // returns A and B, B stays selected. With no match the first apartment is chosen, and
            // with an empty list the selection becomes null.
            Select(apartments.FirstOrDefault(a => a.ExternalId == (SelectedApartment?.ExternalId ?? _apartmentExternalId)) ?? apartments.FirstOrDefault());
            await LoadCategories();
        }

        private void Select(TransactionApartmentDto apartment)
        {
            // At most one tile ends up flagged; a null apartment clears every flag.
            foreach (var item in TransactionInfo.Apartments ?? new List<TransactionApartmentDto>())
                item.IsSelected = item == apartment;
            SelectedApartment = apartment;
        }

        private async Task LoadCategories()
        {
            if (SelectedApartment == null)
            {
                // Clearing both lists also sets HasCategory and HasExecution to false.
                TransactionCategories = ExecutionCategories = null;
                return;
            }

            var result = await _service.GetTransactionCategories(SelectedApartment.ExternalId, ProfileExternalId, StartDate, EndDate);
            await ControlServiceResult(result, true);
            // On failure the previous categories stay as they are.
            if (!result.Success)
                return;
            // Each category goes into exactly one of the two lists, according to its IsExecution
            // flag.
            TransactionCategories = result.Data.Where(c => !c.IsExecution).ToList();
            ExecutionCategories = result.Data.Where(c => c.IsExecution).ToList();
        }
    }
}
