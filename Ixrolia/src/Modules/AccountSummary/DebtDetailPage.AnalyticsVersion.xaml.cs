/*
 * Shows debt details, hands invoice-list taps and a currency label to the view model, and reports
 * page opens and closes to analytics. A tapped item logs an open event whose last label depends on
 * the selected filter. Pressing back logs a close event before the default back handling runs.
 */
using Ixrolia.Core.View;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.ViewModels;
using Ixrolia.Shared.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtDetailPage : BaseViewPage, ITabbedPageContent
    {
        public DebtDetailPage(object data) : base(data, AppResources.DebtDetail, true)
        {
            InitializeComponent();

            InvoiceTemplate.FlowItemTappedCommand = new Command(HandleFlowItemSelected);

            // Because the source is the page itself and the path goes through ViewModel, the text
            // follows the view model's Currency.
            CurrencyToolbarItem.SetBinding(Span.TextProperty, new Binding
            {
                Source = this,
                Path = "ViewModel.Currency"
            });
        }

        private void HandleFlowItemSelected()
        {
            // Filter types other than DEBT and PENDING log nothing.
            switch (((DebtDetailPageViewModel)ViewModel).SelectedFilterType)
            {
                case Models.FilterSelectionType.DEBT:
                    Analytics.OpenPage<AnalyticsPage>((AppResources.BillAccountSummaryPage, AppResources.Debt, AppResources.Debt), false, false);
                    break;
                case Models.FilterSelectionType.PENDING:
                    Analytics.OpenPage<AnalyticsPage>((AppResources.BillAccountSummaryPage, AppResources.Debt, AppResources.Pending), false, false);
                    break;
            }
        }

        /// <summary>
        /// Records the analytics close event, then lets the base handling perform the default
        /// back navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // The close event uses the Debt label whatever filter is selected.
            Analytics.ClosePage<AnalyticsPage>((AppResources.BillAccountSummaryPage, AppResources.Debt, AppResources.Debt), false);
            return base.OnBackButtonPressed();
        }
    }
}
