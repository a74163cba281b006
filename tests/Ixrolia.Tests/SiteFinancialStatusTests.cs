/*
 * Drives the site financial status page as two seeded users and checks what its tabs show against
 * the seeded books. Open signs in, navigates to the page and waits until the tab strip is filled
 * and the view model has stopped loading, and every test starts from it. Choose and Filter act on
 * the tab strip and on the visible month picker. Tabs, Rows, Points and Texts read back tab
 * titles, list cells, chart series and labels. Reads and taps of the page go through
 * _app.Device.Run, and most checks poll with WaitFor because the page fills itself asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.IOC;
using Ixrolia.Modules.SiteFinancialStatus;
using Ixrolia.Templates;
using Ixrolia.Utility;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The finances of Demo Residence (seed.sitefinance.json): three cash accounts (12,500.00, 18,250.75, -2,000.50),
    /// books from July to December 2026 (expenses of October-December 88,400.00) and 23 invoices to be paid (146,360.00)
    /// beside two paid ones. The resident may see all of it, member@demo.test only the cash and the invoices.
    /// </summary>
    [Collection("App")]
    public sealed class SiteFinancialStatusTests
    {
        /// <summary>
        /// Upper limit for each WaitFor poll: page data come from the server, so checks wait for
        /// them rather than reading once.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        private readonly AppFixture _app;

        public SiteFinancialStatusTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ThePageShowsOnlyTheTabsTheServerPermits()
        {
            // The resident gets all four tab titles in this order. The indexes passed to Choose
            // elsewhere follow it: 1 is the chart, 2 income and expenses, and 3 the invoices.
            Assert.Equal(new[] { "Account balances", "Account chart", "Income and expenses", "Invoices to be paid" }, Tabs(Open("resident@demo.test")));

            var page = Open("member@demo.test");
            Assert.Equal(new[] { "Account balances", "Invoices to be paid" }, Tabs(page));
            // Asks the service directly for three months of chart data while signed in as the
            // member. The call must fail, so the missing tabs reflect a refusal by the server and
            // are not only a hidden view.
            Assert.False(_app.Device.Run(() => AppContainer.Instance.Resolve<ISiteFinancialStatusService>().GetFinanceChart(3)).Result.Success);
        }

        [Fact]
        public void CashShowsTheAccountsAndTheirTotal()
        {
            var page = Open("resident@demo.test");

            // The total is the sum of the three balances: 12,500.00 + 18,250.75 − 2,000.50 =
            // 28,750.25.
            Assert.True(_app.Device.WaitFor(() => Texts(page).Contains("28,750.25 TRY"), Wait));
            var rows = Rows(page);
            Assert.Equal(new[] { "Main cash", "Ziraat Bankası", "Repair fund" }, rows.Select(r => r[0]));
            // The third row's second label holds the account's bank detail line.
            Assert.Equal("Garanti BBVA, Moda branch", rows[2][1]);
            // The one negative balance must be drawn in the app's error colour. Cells runs inside
            // Run here because it touches the view tree.
            Assert.Equal(IxroliaColors.ErrorColor, _app.Device.Run(() => Cells(page).SelectMany(c => Ui.FindAll<Label>(c.View)).Single(l => l.Text == "-2,000.50").TextColor));
        }

        [Fact]
        public void TheFinanceChartsSeriesFollowTheChosenMonthRange()
        {
            var page = Open("resident@demo.test");
            Choose(page, 1);
            // Before any filter is picked there are four series with six points each, one point
            // per month of the seeded books.
            Assert.True(_app.Device.WaitFor(() => Points(page).Count() == 4 && Points(page).All(p => p.Count == 6), Wait));

            Filter(page, 3);
            Assert.True(_app.Device.WaitFor(() => Points(page).All(p => p.Select(v => v.Name).SequenceEqual(new[] { "Oct 2026", "Nov 2026", "Dec 2026" })), Wait));
            // Each series' sum over the three months; the second equals the seeded quarter's
            // expenses of 88,400.00.
            Assert.Equal(new[] { 143200m, 88400m, 132200m, 11800m }, Points(page).Select(p => p.Sum(v => v.Value)));
        }

        [Fact]
        public void TheExpenseDistributionSumsToTheSitesExpenses()
        {
            var page = Open("resident@demo.test");
            Choose(page, 2);
            Filter(page, 3);

            // FirstOrDefault with ?. keeps the check false, rather than throwing, while the chart
            // has no series yet.
            Assert.True(_app.Device.WaitFor(() => Points(page).FirstOrDefault()?.Sum(v => v.Value) == 88400m, Wait));
            // The distribution's slices must come in this category order.
            Assert.Equal(new[] { "Security", "Cleaning", "Electricity", "Elevator maintenance" }, Points(page).First().Select(v => v.Name));
            Choose(page, 1);
            // Back on the chart tab, its second series is expected to show the same 88,400.00 as
            // the distribution just filtered.
            Assert.True(_app.Device.WaitFor(() => Points(page)[1].Sum(v => v.Value) == 88400m, Wait));
        }

        [Fact]
        public void UnpaidInvoicesPageThroughAndOneOpensItsDetail()
        {
            var page = Open("resident@demo.test");
            Choose(page, 3);
            // The first page of the list holds 20 of the 23 unpaid invoices, while the header
            // total of 146,360.00 covers all 23.
            Assert.True(_app.Device.WaitFor(() => Rows(page).Count == 20, Wait));
            Assert.Contains("146,360.00 TRY", Texts(page));

            _app.Device.Run(() =>
            {
                var list = Ui.FindAll<CustomListView>(page).Single();
                // The list treats the last loaded cell appearing as scrolling to the end, which
                // loads the next page.
                list.SendCellAppearing(((ITemplatedItemsView<Cell>)list).TemplatedItems.Last());
            });
            Assert.True(_app.Device.WaitFor(() => Rows(page).Count == 23, Wait));
            // A paid invoice must not appear among the unpaid ones.
            Assert.DoesNotContain(Rows(page), r => r[0] == "Cleaning services, 2026-08");

            _app.Device.Run(() =>
            {
                var row = Cells(page).Single(c => Ui.FindAll<Label>(c.View).First().Text == "Security services, 2026-12");
                // The first descendant with gesture recognizers is taken as the row's tappable
                // area, and its first recognizer is cast to a tap.
                var tapped = Ui.FindAll<View>(row.View).First(v => v.GestureRecognizers.Any());
                ((TapGestureRecognizer)tapped.GestureRecognizers[0]).SendTapped(tapped);
            });
            // The detail popup is searched for inside the page's element tree, polled until the
            // tap handler has added it.
            Assert.True(_app.Device.WaitFor(() => _app.Device.Run(() => Ui.FindAll<PaidInvoiceDetailPopup>(page).Any()), Wait));
            var popup = Texts(_app.Device.Run(() => Ui.FindAll<PaidInvoiceDetailPopup>(page).Single()));
            Assert.Contains("Kale Güvenlik Ltd.", popup);
            Assert.Contains("SF-2026-023", popup);
            Assert.Contains("%20", popup);
            Assert.Contains("12,500.00 TRY", popup);
        }

        private SiteFinancialStatusPage Open(string user)
        {
            Ui.SignIn(_app, user, "Demo1234!");
            _app.WaitForPage<Modules.MainTabbedPage>();
            _app.Device.Run(() => NavigationManager.NavigateTo(new SiteFinancialStatusPage()));
            var page = _app.WaitForPage<SiteFinancialStatusPage>();
            // Tabs yields an empty list until the strip has items, so this waits for both the tabs
            // and the end of loading.
            Assert.True(_app.Device.WaitFor(() => Tabs(page).Any() && !((SiteFinancialStatusPageViewModel)page.BindingContext).IsPageLoading, Wait));
            return page;
        }

        private List<string> Tabs(SiteFinancialStatusPage page)
            => _app.Device.Run(() => Ui.FindAll<CollectionView>(page).Single().ItemsSource?.Cast<TabItem>().Select(t => t.Title).ToList() ?? new List<string>());

        /// <summary>
        /// Taps the tab: the carousel shows its view.
        /// </summary>
        private void Choose(SiteFinancialStatusPage page, int tab)
            => _app.Device.Run(() => Ui.FindAll<CollectionView>(page).Single().SelectedItem = Ui.FindAll<CollectionView>(page).Single().ItemsSource.Cast<TabItem>().ElementAt(tab));

        /// <summary>
        /// Picks the month range in the shown tab's filter.
        /// </summary>
        private void Filter(SiteFinancialStatusPage page, int months) => _app.Device.Run(() =>
        {
            // Only the shown tab's filter is visible, so the first visible picker belongs to that
            // tab.
            var picker = Ui.FindAll<RoundedPicker>(page).First(p => p.IsVisible);
            // Picks the option whose Id equals the month count, e.g. 3 for three months. Single
            // throws if the picker has no such option.
            picker.OnItemSelected(picker.ItemsSource.Cast<KeyValueDto>().Single(f => f.Id == months));
        });

        /// <summary>
        /// The points of each series of the charts the shown tab has.
        /// </summary>
        private List<List<ChartValue>> Points(Page page)
            => _app.Device.Run(() => Ui.FindAll<SfChart>(page).SelectMany(c => c.Series).Select(s => ((IEnumerable<ChartValue>)s.ItemsSource).ToList()).ToList());

        /// <summary>
        /// The texts of each row of the shown list.
        /// </summary>
        private List<List<string>> Rows(Page page)
            => _app.Device.Run(() => Cells(page).Select(c => Ui.FindAll<Label>(c.View).Select(l => l.FormattedText?.ToString() ?? l.Text).ToList()).ToList());

        /// <summary>
        /// Touches the view tree without Run, so callers must already be on the device thread, as
        /// every caller here is.
        /// </summary>
        private static List<ViewCell> Cells(Page page)
            => ((ITemplatedItemsView<Cell>)Ui.FindAll<CustomListView>(page).Single()).TemplatedItems.Cast<ViewCell>().ToList();

        private string Texts(Element root)
            => _app.Device.Run(() => string.Join("\n", Ui.FindAll<Label>(root).Select(l => l.FormattedText?.ToString() ?? l.Text)));
    }
}
