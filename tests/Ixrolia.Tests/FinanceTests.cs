/*
 * Drives the finance screens of the fixture's shared app: each test signs in, reaches a page
 * through the helpers at the bottom, then asserts on the labels it shows or on the ApiServer's
 * state. The helpers build on one another: OpenFinanceTab signs in and selects the tab,
 * OpenDebtDetail and OpenAccountTransactions start from it, and ChooseRange drives the filter
 * popup and then its date popup. Views are read and changed only inside Device.Run, and loads are
 * awaited with Device.WaitFor and a timeout. Texts flattens the visible labels into one
 * newline-joined string, so an expected "heading\nvalue" means two labels that follow each other.
 * Server state such as the outbox and the cards is read as JSON from the control endpoint on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.CustomControls;
using Ixrolia.Modules;
using Ixrolia.Modules.AccountSummary;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.AccountSummary.Popups;
using Ixrolia.Modules.Payment;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The finance tab: debts, a debt's detail and invoices, account transactions, payment and the
    /// card's verification code. The seed: apartment A-1 has November's dues (1,250, paid on 10
    /// November) and December's (1,250, unpaid), both "Aidat"; the neighbour's A-2 has September's
    /// in execution.
    /// </summary>
    [Collection("App")]
    public sealed class FinanceTests
    {
        /// <summary>
        /// The card whose auto-payment verification the last test drives; IsVerified finds it in
        /// the control data by this value.
        /// </summary>
        private const string Card = "b2c4e6f8-1a3c-4e5f-8a7b-9c0d1e2f3a41";
        private readonly AppFixture _app;

        public FinanceTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheFinanceTabListsTheApartmentsWithTheDebtOfTheirInvoices()
        {
            // OpenFinanceTab returns only after the apartment's label appears, so both checks run
            // on a loaded list.
            var page = OpenFinanceTab();

            Assert.Contains("A-1", Texts(page));
            Assert.Contains("1,250.00 TRY", Texts(page));
        }

        [Fact]
        public void AnApartmentsDetailShowsItsCategoriesAndUnpaidInvoices()
        {
            var detail = OpenDebtDetail();

            // The detail page takes the apartment's name as its title.
            Assert.Equal("A-1", _app.Device.Run(() => detail.Title));
            Assert.Contains("Aidat", Texts(detail));
            Assert.Contains("December 2026 dues", Texts(detail));
            // November's invoice is paid, so its absence shows that the detail lists unpaid
            // invoices only.
            Assert.DoesNotContain("November 2026 dues", Texts(detail));
        }

        [Fact]
        public void AnInvoiceInExecutionIsListedUnderItsOwnHeading()
        {
            var detail = OpenDebtDetail("neighbour@demo.test", "A-2");

            // The neighbour's invoices load after the category tap inside OpenDebtDetail, so the
            // test waits for them before checking their heading.
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("September 2026 dues"), TimeSpan.FromSeconds(10)));
            // The newline between the two texts requires the heading label to come directly before
            // the category label among the visible labels.
            Assert.Contains("In execution\nAidat", Texts(detail));
        }

        [Fact]
        public void AnInvoiceOpensItsPopupWithItsAmounts()
        {
            var detail = OpenDebtDetail();
            // Tap takes the first tappable view bound to an InvoiceDto; with only December unpaid
            // for A-1, that is December's invoice.
            Tap(detail, x => x is InvoiceDto);

            // The popup is searched for inside the detail page, so its invoice number shows up in
            // the detail's texts once it has loaded.
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("DR-2026-0012"), TimeSpan.FromSeconds(10)));
            // Single also asserts that exactly one invoice popup is open.
            var popup = _app.Device.Run(() => Ui.FindAll<InvoiceDetailPopup>(detail).Single());
            Assert.Contains("1,250.00 TRY", Texts(popup));
            Assert.Contains("December 2026 dues", Texts(popup));
        }

        [Fact]
        public void AccountTransactionsFollowTheChosenDateRange()
        {
            var page = OpenAccountTransactions();

            ChooseRange(page, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));
            // Waiting until the other month is gone as well ensures the list has refreshed, not
            // just kept earlier rows that happen to match.
            Assert.True(_app.Device.WaitFor(() => Shows(page, "November 2026 dues, card payment", "December 2026 dues"), TimeSpan.FromSeconds(10)));
            // Invoices are listed as negative amounts and payments as positive ones.
            Assert.Contains("November 2026 dues\n-1,250.00", Texts(page));
            Assert.Contains("November 2026 dues, card payment\n+1,250.00", Texts(page));

            ChooseRange(page, new DateTime(2026, 12, 1), new DateTime(2026, 12, 31));
            Assert.True(_app.Device.WaitFor(() => Shows(page, "December 2026 dues", "November 2026 dues"), TimeSpan.FromSeconds(10)));
            Assert.Contains("December 2026 dues\n-1,250.00", Texts(page));
        }

        [Fact]
        public void ARangeEndingBeforeItStartsGetsTheAppsCheck()
        {
            var page = OpenAccountTransactions();
            // The range is saved before the popup opens, so the last check can show that an
            // invalid choice leaves it unchanged.
            var viewModel = (AccountTransactionsViewModel)page.BindingContext;
            var range = (viewModel.StartDate, viewModel.EndDate);

            // With the end before the start, ChooseRange skips applying the filter and returns the
            // date popup, which stays open.
            var datePopup = ChooseRange(page, new DateTime(2026, 12, 1), new DateTime(2026, 11, 1));

            // The last picker is the end date, matching the order in which ChooseRange fills them.
            var end = _app.Device.Run(() => Ui.FindAll<IconableDatePicker>(datePopup).Last());
            Assert.False(_app.Device.Run(() => end.IsValid));
            Assert.False(string.IsNullOrEmpty(_app.Device.Run(() => end.ErrorMessage)));
            // WaitFor returning false means the date popup never closed within two seconds.
            Assert.False(_app.Device.WaitFor(() => _app.Device.Run(() => !Ui.FindAll<DateFilterPopup>(page).Any()), TimeSpan.FromSeconds(2)));
            Assert.Equal(range, (viewModel.StartDate, viewModel.EndDate));
        }

        [Fact]
        public void TheStatementOfTheChosenRangeIsSentToTheUsersAddress()
        {
            var page = OpenAccountTransactions();
            ChooseRange(page, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));
            Assert.True(_app.Device.WaitFor(() => Shows(page, "November 2026 dues, card payment", "December 2026 dues"), TimeSpan.FromSeconds(10)));

            // The page has a single IconableButton, the one that sends the statement; Single fails
            // if that changes.
            _app.Device.Run(() => Ui.FindAll<IconableButton>(page).Single().Command.Execute(null));

            // Two transactions fall in the month, the dues of -1,250 and their card payment of
            // +1,250, which is why the balance is 0.00.
            Assert.True(_app.Device.WaitFor(() => Control().GetProperty("outbox").EnumerateArray().Any(m => m.GetProperty("to").GetString() == "resident@demo.test" &&
                m.GetProperty("text").GetString() == "Account statement of A-1, 2026-11-01 - 2026-11-30: 2 transactions, balance 0.00 TRY"), TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public async Task PayOpensThePaymentPageOfTheDebt()
        {
            var page = OpenFinanceTab();
            // Click finds the first button whose command is the list model's PaymentCommand, which
            // here is A-1's.
            Click<DebtListViewModel>(page, x => x.PaymentCommand);

            var payment = _app.WaitForPage<WebViewPage>();
            // The payment page wraps a WebView with a URL source; the test fetches that URL itself
            // and checks what the server returns for the debt.
            var url = _app.Device.Run(() => ((UrlWebViewSource)((WebView)payment.Content).Source).Url);
            Assert.Contains("A-1: 1250.00", await _app.Server.GetStringAsync(url));
        }

        [Fact]
        public void AWrongVerificationCodeIsRefusedAndTheRightOneAccepted()
        {
            OpenFinanceTab();
            // The SMS sent before the page opens is recorded, so a newly sent code can be told
            // apart from an earlier one.
            var sent = LastSms();
            _app.Device.Run(() => NavigationManager.PushModalToRoot(new AutoPaymentVerificationPage(Card)));
            var page = _app.WaitForPage<AutoPaymentVerificationPage>();
            string code = null;
            // The lambda stores each poll's last code in code, so once the wait succeeds it holds
            // the newly sent one.
            Assert.True(_app.Device.WaitFor(() => (code = LastSms()) != sent, TimeSpan.FromSeconds(10)));

            // The wrong code is chosen to differ from the sent one: all ones if the sent code
            // happens to be all zeros, otherwise all zeros.
            Verify(page, code == "000000" ? "111111" : "000000");
            // The page staying for three seconds shows the wrong code was refused.
            Assert.False(_app.Device.WaitFor(() => _app.Device.CurrentPage != page, TimeSpan.FromSeconds(3)));
            Assert.False(IsVerified());

            Verify(page, code);
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage != page, TimeSpan.FromSeconds(10)));
            Assert.True(IsVerified());
        }

        private DebtStatusPage OpenFinanceTab(string email = "resident@demo.test", string apartment = "A-1")
        {
            Ui.SignIn(_app, email, "Demo1234!");
            var main = _app.WaitForPage<MainTabbedPage>();
            // The tab is found by the root page of its NavigationPage, since each child of the
            // main page is a NavigationPage.
            _app.Device.Run(() => main.CurrentPage = main.Children.First(c => ((NavigationPage)c).RootPage is DebtStatusPage));
            var page = _app.WaitForPage<DebtStatusPage>();
            // The apartment's label doubles as the sign that the debt list has loaded.
            Assert.True(_app.Device.WaitFor(() => Texts(page).Contains(apartment), TimeSpan.FromSeconds(10)));
            return page;
        }

        private DebtDetailPage OpenDebtDetail(string email = "resident@demo.test", string apartment = "A-1")
        {
            // Tapping always opens the first apartment in the list; the apartment argument only
            // serves the wait in OpenFinanceTab.
            Tap(OpenFinanceTab(email, apartment), x => x is ApartmentDebtDto);
            var detail = _app.WaitForPage<DebtDetailPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("Aidat"), TimeSpan.FromSeconds(10)));
            // The detail tests look for invoices only after this tap on the first category.
            Tap(detail, x => x is CategoryDto);
            return detail;
        }

        private AccountTransactionsPage OpenAccountTransactions()
        {
            var finance = OpenFinanceTab();
            Click<DebtListViewModel>(finance, x => x.InvoicesCommand);
            var page = _app.WaitForPage<AccountTransactionsPage>();
            // The page counts as ready once its view model stops loading, so filters act on the
            // initial list.
            Assert.True(_app.Device.WaitFor(() => !((AccountTransactionsViewModel)page.BindingContext).IsPageLoading, TimeSpan.FromSeconds(10)));
            return page;
        }

        /// <summary>
        /// Opens the filter, picks the range in its date popup and applies it; gives the date popup.
        /// </summary>
        private DateFilterPopup ChooseRange(Page page, DateTime start, DateTime end)
        {
            // The first toolbar item opens the transaction filter popup.
            _app.Device.Run(() => page.ToolbarItems[0].Command.Execute(null));
            Assert.True(_app.Device.WaitFor(() => _app.Device.Run(() => Ui.FindAll<TransactionFilterPopup>(page).Any()), TimeSpan.FromSeconds(5)));
            Click<TransactionFilterPopupModel>(page, x => x.ShowDateRangePopupCommand);
            Assert.True(_app.Device.WaitFor(() => _app.Device.Run(() => Ui.FindAll<DateFilterPopup>(page).Any()), TimeSpan.FromSeconds(5)));
            var popup = _app.Device.Run(() => Ui.FindAll<DateFilterPopup>(page).Single());
            _app.Device.Run(() =>
            {
                var pickers = Ui.FindAll<DatePicker>(popup).ToList();
                // The first picker is the start and the second the end.
                pickers[0].Date = start;
                pickers[1].Date = end;
            });
            Click<DateFilterPopupModel>(popup, x => x.ApplyCommand);
            // An end before the start keeps the date popup open and the filter popup does not
            // return, so there is nothing to apply.
            if (end >= start)
            {
                Assert.True(_app.Device.WaitFor(() => _app.Device.Run(() => Ui.FindAll<TransactionFilterPopup>(page).Any()), TimeSpan.FromSeconds(5)));
                Click<TransactionFilterPopupModel>(page, x => x.ApplyFilterCommand);
            }
            return popup;
        }

        private void Verify(AutoPaymentVerificationPage page, string code) => _app.Device.Run(() =>
        {
            var entries = Ui.FindAll<Entry>(page).ToList();
            // The first entry gets a fixed value; only the second carries the code under test.
            entries[0].Text = "123";
            entries[1].Text = code;
            var accept = Ui.FindAll<IconableButton>(page).Single();
            // The command is run with the button's parameter, as a tap would pass it.
            accept.Command.Execute(accept.CommandParameter);
        });

        /// <summary>
        /// Clicks the button bound to the command of the model.
        /// </summary>
        private void Click<TModel>(Element root, Func<TModel, ICommand> command)
            => _app.Device.Run(() => Ui.FindAll<Button>(root).First(b => b.BindingContext is TModel model && b.Command == command(model)).SendClicked());

        private void Tap(Element root, Func<object, bool> item) => _app.Device.Run(() =>
        {
            // First throws if no tappable view matches, which fails the test at the tap itself.
            var view = Ui.FindAll<View>(root).First(v => item(v.BindingContext) && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
        });

        /// <summary>
        /// What the element shows: its labels' texts, one per line.
        /// </summary>
        private string Texts(Element root)
            => _app.Device.Run(() => string.Join("\n", Ui.FindAll<Label>(root).Where(IsShown).Select(l => l.FormattedText?.ToString() ?? l.Text)));

        /// <summary>
        /// Texts is read once, so both checks see the same snapshot.
        /// </summary>
        private bool Shows(Element root, string text, string notText) => Texts(root) is var texts && texts.Contains(text) && !texts.Contains(notText);

        /// <summary>
        /// Walks up the parents: a label counts as shown only if it and every visual ancestor are
        /// visible; the walk stops at null or at the first element that is not a VisualElement.
        /// </summary>
        private static bool IsShown(Element element)
            => !(element is VisualElement view) || view.IsVisible && IsShown(view.Parent);

        private JsonElement Control() => JsonDocument.Parse(_app.Server.GetStringAsync(_app.ApiUrl + "/_control/finance").Result).RootElement;

        /// <summary>
        /// Takes the last word of the last SMS in the outbox as the code; null when no SMS has been
        /// sent.
        /// </summary>
        private string LastSms() => Control().GetProperty("outbox").EnumerateArray().Where(m => m.GetProperty("kind").GetString() == "sms")
            .Select(m => m.GetProperty("text").GetString().Split(' ').Last()).LastOrDefault();

        /// <summary>
        /// Single fails if the card is missing from the control data or appears twice.
        /// </summary>
        private bool IsVerified() => Control().GetProperty("cards").EnumerateArray().Single(c => c.GetProperty("guid").GetString() == Card)
            .GetProperty("isAutoPaymentVerified").GetBoolean();
    }
}
