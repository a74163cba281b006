/*
 * Tests the home tab of the shared app: they sign in, wait for the dashboard's data to load, and
 * then read labels, tap views by their bound item, or follow links. SignIn and SwitchSite both
 * hand back the dashboard only after Loaded sees its view model done, so every check runs on
 * loaded sections. SwitchSite returns a new dashboard instance, and later steps must use it rather
 * than the old one. Tap finds views through their binding context, matched with property patterns,
 * so tests select news, menu items and survey choices by their data rather than by their layout.
 * One test starts a second device process and reads its console output.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Dashboard;
using Ixrolia.Modules.Gallery;
using Ixrolia.Modules.InAppMessage;
using Ixrolia.Modules.Login;
using Ixrolia.Modules.Menu;
using Ixrolia.Modules.NewsFeed;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.Survey;
using Ixrolia.Modules.Survey.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The home tab. The seed (seed.home.json): Demo Residence owes 1,250 TRY and has a menu and three news
    /// (an announcement, a gallery of two photos, a survey); Lake Garden owes nothing, has one news item and
    /// an in-app message of two pages.
    /// </summary>
    [Collection("App")]
    public sealed class HomeTests
    {
        /// <summary>
        /// Identifies the water-cut news item that the link tests open.
        /// </summary>
        private const string WaterCut = "6e2b9c40-1a7d-4f3e-8b52-3c9d0e1f2a01";
        /// <summary>
        /// Identifies the boat dock survey that the survey test opens directly.
        /// </summary>
        private const string BoatDockSurvey = "3c1f7a20-5b8e-4d2a-9f61-0a7e4b2c6001";
        /// <summary>
        /// One wait for every load in these tests.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly AppFixture _app;

        public HomeTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheDashboardShowsTheSitesBalanceMenuAndNews()
        {
            var page = SignIn();

            Assert.Contains("1,250,00 TRY", Texts(page));
            Assert.Contains("Surveys", Texts(page));
            Assert.Contains("Autumn fair photos", Texts(page));
            // That news item belongs to the other site, so its absence shows that only the current
            // site's news is listed.
            Assert.DoesNotContain("Boat dock opens in May", Texts(page));
        }

        [Fact]
        public void ANewsItemOpensItsDetailAndOneWithPhotosTheGallery()
        {
            var page = SignIn();
            // The property pattern selects the news by its subject among all tappable bound views.
            Tap(page, x => x is NewsDto { Subject: "Water cut on Saturday" });
            var detail = _app.WaitForPage<NewsFeedDetailPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("while the pumps are serviced"), Timeout));

            // Each return uses GoBack and waits for the dashboard, and the same page instance is
            // tapped again afterwards.
            _app.Device.Run(() => NavigationManager.GoBack());
            _app.WaitForPage<DashboardPage>();
            Tap(page, x => x is NewsDto { Type: NewsType.Gallery });
            var gallery = _app.WaitForPage<GalleryPage>();
            // Galleries stays null until loaded, so the null-conditional turns the wait into false
            // until then.
            Assert.True(_app.Device.WaitFor(() => ((GalleryPageViewModel)gallery.BindingContext).Galleries?.Count == 2, Timeout));
        }

        [Fact]
        public void AMenuItemOpensItsPage()
        {
            var page = SignIn();
            Tap(page, x => x is MenuItemDto { Name: "Announcements" });
            var news = _app.WaitForPage<NewsFeedPage>();
            // All three news items of the site are expected on the announcements page.
            Assert.True(_app.Device.WaitFor(() => ((NewsFeedPageViewModel)news.BindingContext).News.Count == 3, Timeout));

            _app.Device.Run(() => NavigationManager.GoBack());
            _app.WaitForPage<DashboardPage>();
            Tap(page, x => x is MenuItemDto { Name: "Residents' guide" });
            // The name is qualified because only the page's own namespace is imported for it.
            var sitePage = _app.WaitForPage<Modules.SiteSpecific.SiteSpecificPage>();
            Assert.Equal("Residents' guide", _app.Device.Run(() => sitePage.Title));

            _app.Device.Run(() => NavigationManager.GoBack());
            _app.WaitForPage<DashboardPage>();
            Tap(page, x => x is MenuItemDto { Name: "Special offers" });
            _app.WaitForPage<SpecialOffersPage>();
        }

        [Fact]
        public void SwitchingSiteShowsTheOtherSitesData()
        {
            // After the switch the tests use the dashboard that SwitchSite returns.
            var page = SwitchSite(SignIn(), "Lake Garden");

            Assert.Equal("Lake Garden", _app.Device.Run(() => LoginProvider.GetCurrentSite().SiteName));
            Assert.Contains("Boat dock opens in May", Texts(page));
            Assert.DoesNotContain("Autumn fair photos", Texts(page));
            // The other site owes nothing, so no part of the first site's balance may be left on
            // screen.
            Assert.DoesNotContain("1,250", Texts(page));
        }

        [Fact]
        public void TheInAppMessageShowsOnceAndNotAgainAfterItIsDismissed()
        {
            var page = SwitchSite(SignIn(), "Lake Garden");
            // The message view is part of the dashboard, so it is searched for inside the page.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<InAppMessageView>(page).Any(), Timeout));
            var message = _app.Device.Run(() => Ui.FindAll<InAppMessageView>(page).Single());
            var model = (InAppMessagePageViewModel)message.BindingContext;
            Assert.Contains("Lake Garden's gym opens", Texts(message));

            // NextCommand moves to the message's second page.
            _app.Device.Run(() => model.NextCommand.Execute(null));
            Assert.True(_app.Device.WaitFor(() => Texts(message).Contains("Personal training"), Timeout));
            _app.Device.Run(() => model.CloseCommand.Execute(null));
            Assert.True(_app.Device.WaitFor(() => !Ui.FindAll<InAppMessageView>(page).Any(), Timeout));

            page = SwitchSite(SignIn(), "Lake Garden");
            _app.Device.Run(() => { });
            // After signing in and switching again, the message must not appear within three
            // seconds, since it was dismissed.
            Assert.False(_app.Device.WaitFor(() => Ui.FindAll<InAppMessageView>(page).Any(), TimeSpan.FromSeconds(3)));
        }

        [Fact]
        public void AnAnnouncementLinkOpensItsNewsOnlyOnTheCompanysHostAndWhileSignedIn()
        {
            SignIn();
            // A link on another host must leave the dashboard in place.
            _app.Device.OpenLink("https://velledor.example.com/web/announcements/" + WaterCut);
            Assert.False(_app.Device.WaitFor(() => !(_app.Device.CurrentPage is DashboardPage), TimeSpan.FromSeconds(3)));

            // The same announcement path on the expected host opens the news detail.
            _app.Device.OpenLink("https://velledor.com/web/announcements/" + WaterCut);
            var detail = _app.WaitForPage<NewsFeedDetailPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(detail).Contains("Water cut on Saturday"), Timeout));

            Ui.SignOut(_app);
            _app.Device.OpenLink("https://velledor.com/web/announcements/" + WaterCut);
            // Once signed out, the link must leave the login page in place.
            Assert.False(_app.Device.WaitFor(() => !(_app.Device.CurrentPage is LoginPage), TimeSpan.FromSeconds(3)));
        }

        [Fact]
        public void TheDeviceStartedWithALinkOpensItOnceTheMainPageIsUp()
        {
            SignIn();
            // The child process inherits the environment variables the fixture set, so it uses the
            // same ApiServer and device folder as the app just signed in.
            var device = Process.Start(new ProcessStartInfo("dotnet", $"Ixrolia.Device.dll https://velledor.com/web/announcements/{WaterCut} --exit-after 10")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // All output is read before waiting for exit, so the child cannot block on a full
            // output pipe.
            var output = device.StandardOutput.ReadToEnd();
            device.WaitForExit();

            // The device writes the page path it shows, so this line proves the link opened within
            // the main page.
            Assert.Contains("page: Ixrolia.Modules.MainTabbedPage > Ixrolia.Modules.NewsFeed.NewsFeedDetailPage", output);
        }

        [Fact]
        public void ASurveyIsAnsweredAndSavedThroughTheFillingPage()
        {
            var dashboard = SwitchSite(SignIn(), "Lake Garden");
            _app.Device.Run(() => NavigationManager.NavigateTo(new SurveyDetailPage(BoatDockSurvey)));
            var detail = _app.WaitForPage<SurveyDetailPage>();
            // The participate button becomes visible only once the survey has loaded.
            Assert.True(_app.Device.WaitFor(() => detail.FindByName<IconableButton>("participateButton").IsVisible, Timeout));
            Click(detail.FindByName<IconableButton>("participateButton"));

            var filling = _app.WaitForPage<SurveyFillingPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(filling).Contains("Should a boat dock be built?"), Timeout));
            Click(filling.FindByName<IconableButton>("nextButton"));
            // Going on without a choice only shows a toast with the required-field message.
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(filling) == "This field is required", Timeout));

            Tap(filling, x => x is SurveyChoiceDto { Text: "Yes" });
            Click(filling.FindByName<IconableButton>("nextButton"));
            // Saving the answer returns to the same dashboard instance, not to a new one.
            Assert.Same(dashboard, _app.WaitForPage<DashboardPage>());

            _app.Device.Run(() => NavigationManager.NavigateTo(new SurveyDetailPage(BoatDockSurvey)));
            detail = _app.WaitForPage<SurveyDetailPage>();
            // Once answered, the survey shows its result button.
            Assert.True(_app.Device.WaitFor(() => detail.FindByName<IconableButton>("resultButton").IsVisible, Timeout));
        }

        /// <summary>
        /// Signs in and gives the dashboard once its sections have loaded.
        /// </summary>
        private DashboardPage SignIn()
        {
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            return Loaded(_app.WaitForPage<DashboardPage>());
        }

        private DashboardPage Loaded(DashboardPage page)
        {
            // The pattern waits until loading has finished and Feeds is not null.
            Assert.True(_app.Device.WaitFor(() => page.BindingContext is DashboardPageViewModel { IsDataLoading: false, Feeds: { } }, Timeout));
            return page;
        }

        /// <summary>
        /// Picks the site in the dashboard's site picker and gives the dashboard the app starts anew on.
        /// </summary>
        private DashboardPage SwitchSite(DashboardPage page, string site)
        {
            // The picker's command opens the list of sites, whose items are bound to SiteItem
            // values.
            _app.Device.Run(() => Ui.FindAll<BorderlessPicker>(page).Single().ClickCommand.Execute(null));
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<View>(page).Any(v => v.BindingContext is SiteItem), Timeout));
            Tap(page, x => x is SiteItem item && item.SiteName == site);
            // The app restarts on a site change, so the wait is for a dashboard that differs from
            // the one passed in.
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage is DashboardPage shown && shown != page, Timeout));
            return Loaded((DashboardPage)_app.Device.CurrentPage);
        }

        /// <summary>
        /// Runs the button's command with its parameter, without a rendered tap.
        /// </summary>
        private void Click(IconableButton button) => _app.Device.Run(() => button.Command.Execute(button.CommandParameter));

        private void Tap(Element root, Func<object, bool> item) => _app.Device.Run(() =>
        {
            // First throws if no tappable view matches, failing the test at the tap.
            var view = Ui.FindAll<View>(root).First(v => item(v.BindingContext) && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
        });

        /// <summary>
        /// What the element shows: its labels' texts, one per line.
        /// </summary>
        private string Texts(Element root)
            => _app.Device.Run(() => string.Join("\n", Ui.FindAll<Label>(root).Where(IsShown).Select(l => l.FormattedText?.ToString() ?? l.Text)));

        /// <summary>
        /// A label counts as shown only if it and every visual ancestor are visible; the walk stops
        /// at null or at a non-visual element.
        /// </summary>
        private static bool IsShown(Element element)
            => !(element is VisualElement view) || view.IsVisible && IsShown(view.Parent);
    }
}
