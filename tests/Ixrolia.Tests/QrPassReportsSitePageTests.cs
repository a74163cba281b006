/*
 * Drives the QR pass, the offline pass, the site's reports and the site's own pages, checking
 * their labels, barcode value, list rows and web content. Most tests sign in, push a page and poll
 * its content through _app.Device. The offline tests restart the app with its API address changed,
 * run their body and restore the address in a finally block. Code and Shown read the barcode
 * value, Texts, Rows and Html read what a page shows, and Close dismisses a pass page and waits
 * until another page is current.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Modules;
using Ixrolia.Modules.Menu;
using Ixrolia.Modules.QrPass;
using Ixrolia.Modules.Reports;
using Ixrolia.Modules.SiteSpecific;
using Ixrolia.Helper;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using ZXing.Net.Mobile.Forms;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The QR pass (the resident's cards: Demo Residence 30 s, Lake Garden 45 s; the member has none), the site's
    /// reports and its own pages ("Residents' guide" with two sub-pages, "Management office" with none).
    /// </summary>
    [Collection("App")]
    public sealed class QrPassReportsSitePageTests
    {
        private const string Resident = "resident@demo.test";
        /// <summary>
        /// Limit for each poll; the QR refresh test uses its own 45-second limit to cover one full
        /// countdown.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
        private readonly AppFixture _app;

        public QrPassReportsSitePageTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheQrPassShowsACodeForTheCurrentProfileAndANewOneAfterItsInterval()
        {
            SignIn(Resident);
            // The pass is pushed modally; Close dismisses it through its close icon.
            _app.Device.Run(() => NavigationManager.PushModalToRoot(new QrPassPage(LoginProvider.GetCurrentSite())));
            var page = _app.WaitForPage<QrPassPage>();

            // Code waits until the barcode is encoded, and the stopwatch starts only after that.
            var code = Code(page);
            var shown = Stopwatch.StartNew();
            Assert.Contains("Demo Residence", Texts(page));
            // The countdown's length for the current profile's card.
            Assert.Equal(30, _app.Device.Run(() => Ui.FindAll<CircleCountdownView>(page).Single().Duration));
            // Shown reads the value without waiting, so the poll ends as soon as the value
            // differs.
            Assert.True(_app.Device.WaitFor(() => Shown(page) != code, TimeSpan.FromSeconds(45)));
            // The countdown began before the stopwatch, so the new code can come a little under 30
            // seconds after it, e.g. at about 27 s if the first code appeared 3 s in; 45 is the
            // poll's own limit.
            Assert.InRange(shown.Elapsed.TotalSeconds, 25, 45);
            Close(page);
        }

        [Fact]
        public void WithTheServerDownTheCachedPassShowsAndMakesItsCode()
        {
            SignIn(Resident);
            Offline(() =>
            {
                // With the server unreachable, startup ends on OfflineQrPassPage, which shows the
                // signed-in profile without the server.
                var page = _app.WaitForPage<OfflineQrPassPage>();
                Assert.True(_app.Device.WaitFor(() => Texts(page).Contains("Owner") && Texts(page).Contains("Deniz Yılmaz"), Wait));

                // The page's only button opens the pass for the shown profile.
                _app.Device.Run(() => Ui.FindAll<IconableButton>(page).Single().Command.Execute(null));
                var pass = _app.WaitForPage<QrPassPage>();
                // A code is produced even though the server cannot be reached.
                Assert.NotNull(Code(pass));
                Assert.Contains("Demo Residence", Texts(pass));
                Close(pass);
            });
        }

        [Fact]
        public void AProfileWithoutACardShowsPassCardNotFound()
        {
            // This account's profile has no pass card.
            SignIn("member@demo.test");
            Offline(() =>
            {
                var page = _app.WaitForPage<OfflineQrPassPage>();
                Assert.True(_app.Device.WaitFor(() => Texts(page).Contains("Owner"), Wait));

                _app.Device.Run(() => Ui.FindAll<IconableButton>(page).Single().Command.Execute(null));
                // Close waits until the not-found page is no longer current.
                Close(_app.WaitForPage<PassCardNotFoundPage>());
            });
        }

        [Fact]
        public void TheSitesReportsAreListedAndOneOpensItsPage()
        {
            SignIn(Resident);
            var page = Push(new ReportsPage());
            // Exact order, so this also checks how the reports are ordered.
            Assert.True(_app.Device.WaitFor(() => Rows(page).SequenceEqual(new[] { "2026 budget", "November cash report" }), Wait));

            // Index 1 is the second row, the cash report.
            _app.Device.Run(() => Ui.FindAll<CustomListView>(page).Single().NotifyRowTapped(1));
            var report = _app.WaitForPage<WebViewPage>();
            Assert.Equal("November cash report", report.Title);
            // The report is a URL the web view loads; the test fetches it from the server itself
            // to check its content.
            var url = _app.Device.Run(() => ((UrlWebViewSource)((WebView)report.Content).Source).Url);
            Assert.Contains("closing 44,970 TRY", _app.Server.GetStringAsync(url).Result);
        }

        [Fact]
        public void TheSitePageShowsItsContentAndASubPageOpens()
        {
            SignIn(Resident);
            // ExternalId picks the page's content on the server; Name becomes the page title.
            var page = Push(new SiteSpecificPage(new MenuItemDto { Name = "Residents' guide", ExternalId = "b7e0c4d2-5a1f-4c38-8e6b-9d2a1f0e3001" }));
            Assert.Equal("Residents' guide", page.Title);
            Assert.True(_app.Device.WaitFor(() => Html(page).Contains("Quiet hours"), Wait));
            // The HTML handed to the web view contains no "_blank" anywhere.
            Assert.DoesNotContain("_blank", Html(page));
            // The tab strip is shown because this page has sub-pages.
            Assert.True(_app.Device.Run(() => ((SiteSpecificPageViewModel)page.BindingContext).IsTabVisible));

            // An https link opens in the device's browser, not in the page.
            var link = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, "https://rules.demo.test/demo-residence");
            // SendNavigating raises the web view's Navigating event with these args, and the
            // page's handler sets Cancel on them.
            _app.Device.Run(() => Ui.FindAll<WebView>(page).Single().SendNavigating(link));
            Assert.True(link.Cancel);
            // Launcher.Requests is locked while read; the recorded request's host matches the
            // link's.
            Assert.True(_app.Device.WaitFor(() => { lock (Launcher.Requests) return Launcher.Requests.Any(x => x.Host == "rules.demo.test"); }, Wait));

            _app.Device.Run(() =>
            {
                // Finds the tab grid in the rv_tabs repeater whose labels include "Pool hours" and
                // taps its last recognizer.
                var tab = Ui.FindAll<Grid>(page.FindByName<RepeaterView>("rv_tabs")).First(x => Ui.FindAll<Label>(x).Any(l => l.Text == "Pool hours"));
                ((TapGestureRecognizer)tab.GestureRecognizers.Last()).SendTapped(tab);
            });
            // The web view's HTML is replaced by the sub-page's content.
            Assert.True(_app.Device.WaitFor(() => Html(page).Contains("The pool is open"), Wait));
        }

        [Fact]
        public void AMenuPageWithoutSubPagesShowsItsOwnContentWithoutTabs()
        {
            SignIn(Resident);
            var page = Push(new SiteSpecificPage(new MenuItemDto { Name = "Management office", ExternalId = "b7e0c4d2-5a1f-4c38-8e6b-9d2a1f0e3004" }));
            Assert.True(_app.Device.WaitFor(() => Html(page).Contains("weekdays 09:00-17:00"), Wait));
            // With no sub-pages the tab strip stays hidden.
            Assert.False(_app.Device.Run(() => ((SiteSpecificPageViewModel)page.BindingContext).IsTabVisible));
        }

        private void SignIn(string email)
        {
            Ui.SignIn(_app, email, "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
        }

        /// <summary>
        /// Restarts the app with the ApiServer out of reach and runs what follows there.
        /// </summary>
        private void Offline(Action act)
        {
            // Set before Restart so the restarted app starts with it; finally restores the
            // fixture's address even if the body fails, so later tests reach the server again.
            Environment.SetEnvironmentVariable("IXROLIA_API_URL", "http://127.0.0.1:9");
            try
            {
                // Restarts with AppStartupPage as the main page, so startup runs again under the
                // changed address.
                _app.Restart(() => NavigationManager.SetToMainPage(new AppStartupPage()));
                act();
            }
            finally
            {
                Environment.SetEnvironmentVariable("IXROLIA_API_URL", _app.ApiUrl);
            }
        }

        private T Push<T>(T page) where T : Page
        {
            _app.Device.Run(() => NavigationManager.NavigateTo(page));
            return _app.WaitForPage<T>();
        }

        /// <summary>
        /// Taps the page's close button.
        /// </summary>
        private void Close(Page page)
        {
            _app.Device.Run(() =>
            {
                // The first SvgView showing Close.svg is the close button; its first recognizer is
                // tapped.
                var close = Ui.FindAll<SvgView>(page).First(x => x.Image == "Close.svg");
                ((TapGestureRecognizer)close.GestureRecognizers[0]).SendTapped(close);
            });
            // Waits until the device shows another page, so the next test does not start on a pass
            // page.
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage != page, Wait));
        }

        /// <summary>
        /// The value of the QR code the page shows (once it is encoded).
        /// </summary>
        private string Code(Page page)
        {
            string code = null;
            // A non-null Matrix means the code is encoded; the assignment inside the condition
            // captures the value seen when the wait succeeded.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<ZXingBarcodeImageView>(page).Single() is var view && view.Matrix != null && (code = view.BarcodeValue) != null, Wait));
            return code;
        }

        /// <summary>
        /// No waiting here, so it can be polled for the value to change.
        /// </summary>
        private string Shown(Page page) => _app.Device.Run(() => Ui.FindAll<ZXingBarcodeImageView>(page).Single().BarcodeValue);

        private string[] Texts(Page page) => _app.Device.Run(() => Ui.FindAll<Label>(page).Select(x => x.Text).ToArray());

        /// <summary>
        /// Same first-label-per-cell reading as the other test classes, done inside one device
        /// call.
        /// </summary>
        private string[] Rows(Page page) => _app.Device.Run(() =>
            ((ITemplatedItemsView<Cell>)Ui.FindAll<CustomListView>(page).Single()).TemplatedItems.Cast<ViewCell>().Select(x => Ui.FindAll<Label>(x.View).First().Text).ToArray());

        private string Html(Page page) => _app.Device.Run(() =>
            Ui.FindAll<WebView>(page).Select(x => (x.Source as HtmlWebViewSource)?.Html).FirstOrDefault() ?? "");
    }
}
