/*
 * Drives the booking flow the way a user reaches it: from the dashboard menu to the user's
 * bookings, then new booking, facility, day and hour, then the create form. Server-side results
 * are checked through OnServer, which takes its own token and calls the API directly, and the same
 * call books an hour to test a clash. Pay stands in for the payment web view by posting the card
 * to the payment URL and handing the script's message to the bridge. Each test uses its own number
 * of days ahead, so bookings made on the shared server by different tests fall on different days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Ixrolia.CustomControls;
using Ixrolia.Modules;
using Ixrolia.Modules.Dashboard;
using Ixrolia.Modules.Menu;
using Ixrolia.Modules.Reservation;
using Ixrolia.Modules.Reservation.Partials;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// Bookings: the facilities, a facility's free hours, booking one with guests, paying for it and
    /// the user's bookings.
    /// </summary>
    [Collection("App")]
    public sealed class ReservationTests
    {
        private const string Email = "resident@demo.test";
        private const string Password = "Demo1234!";
        /// <summary>
        /// Facility id used in the server-side booking; it has to be the same Tennis Court the form
        /// books.
        /// </summary>
        private const string TennisCourt = "f1a0c3d2-0001-4b6e-9a51-7d2c0e4b1a01";
        /// <summary>
        /// Upper limit for each poll in this class.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly AppFixture _app;

        public ReservationTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheFacilitiesOfTheCurrentSiteAreListed()
        {
            // Opened directly rather than through the bookings list, so only the facility list
            // itself is checked.
            var page = SignInAndOpen<FacilitiesPage>(() => new FacilitiesPage());

            Assert.True(_app.Device.WaitFor(() => Texts(page).Contains("Sauna"), Wait));
            var texts = _app.Device.Run(() => Texts(page));
            Assert.Contains("Tennis Court", texts);
            Assert.Contains("Barbecue Area", texts);
            // A facility that does not belong to the current site is left out.
            Assert.DoesNotContain("Swimming Pool", texts);
        }

        [Fact]
        public void AFreeHourBookedFromTheMenuIsListedInTheBookingsAndNoLongerFree()
        {
            // Days ahead differ per test (3, 4, 5, 6 and 7), so no two tests book on the same day.
            var day = DateTime.Today.AddDays(3);
            var calendar = OpenCalendar("Tennis Court", day);
            // FreePlaces is the second label of the hour's cell; two places are free before
            // booking.
            Assert.Equal("2", FreePlaces(calendar, "10:00"));

            var create = Pick(calendar, "10:00");
            // Runs the form's create command directly, as the save button would.
            Run(((ReservationCreatePageViewModel)create.BindingContext).ReservationCreateCommand);

            var list = _app.WaitForPage<ReservationPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(list).Contains("Tennis Court"), Wait));
            Assert.Contains(StatusOf(ReservationStatus.Approved), _app.Device.Run(() => Texts(list)));
            // The bookings list is shown on top of the dashboard, not somewhere else.
            OverTheDashboard(list);

            // signIn false continues from the bookings list already shown.
            calendar = OpenCalendar("Tennis Court", day, false);
            // One of the two places is now taken.
            Assert.True(_app.Device.WaitFor(() => FreePlaces(calendar, "10:00") == "1", Wait));
            // The next hour is unchanged, so the booking took only the 10:00 hour.
            Assert.Equal("2", FreePlaces(calendar, "11:00"));
        }

        [Fact]
        public void AnHourTakenMeanwhileIsRefused()
        {
            var day = DateTime.Today.AddDays(4);
            var create = Pick(OpenCalendar("Tennis Court", day), "11:00");

            // Someone else takes both places of the hour while the form is open.
            var answer = OnServer(HttpMethod.Post, "reservations", new { facilityExternalId = TennisCourt, date = day.AddHours(11), time = 1, personCount = 2, guests = new[] { new { name = "Ada", surname = "Lovelace" } }, paymentMethod = 1 });
            Assert.True(answer.IsSuccessStatusCode);

            Run(((ReservationCreatePageViewModel)create.BindingContext).ReservationCreateCommand);
            // Waits for the create call to finish before checking where the app is.
            Assert.True(_app.Device.WaitFor(() => !((ReservationCreatePageViewModel)create.BindingContext).IsReservationCreateLoading, Wait));
            // Still on the form: the app refused the booking and did not go to the list.
            Assert.Same(create, _app.Device.CurrentPage);
            // Only the booking made through OnServer exists for that hour.
            Assert.Single(Bookings("Tennis Court"), b => b.GetProperty("reservationStartDate").GetDateTime() == day.AddHours(11));
        }

        [Fact]
        public void AGuestWithAnEmptyNameGetsTheAppsCheck()
        {
            var create = Pick(OpenCalendar("Tennis Court", DateTime.Today.AddDays(6)), "12:00");
            var viewModel = (ReservationCreatePageViewModel)create.BindingContext;
            // Opens the add-guest popup within the create page.
            Run(viewModel.ShowAddGuestPopupCommand);

            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<AddGuestPopup>(create).Any(), Wait));
            var popup = _app.Device.Run(() => Ui.FindAll<AddGuestPopup>(create).First());
            var guest = (AddGuestPopupModel)_app.Device.Run(() => popup.BindingContext);
            // Only the surname is filled in; the name stays empty.
            _app.Device.Run(() => guest.InternalGuestSurname.Value = "Lovelace");
            Run(guest.AddGuestCommand);
            var nameEntry = _app.Device.Run(() => Ui.FindAll<IconableEntry>(popup).First());
            // The first IconableEntry in the popup is the name field.
            Assert.False(_app.Device.Run(() => nameEntry.IsValid));
            Assert.False(string.IsNullOrEmpty(_app.Device.Run(() => nameEntry.ErrorMessage)));
            Assert.True(guest.InternalGuestSurname.IsValid);
            // The failed check added no guest.
            Assert.Empty(viewModel.Guests);

            _app.Device.Run(() => guest.InternalGuestName.Value = "Ada");
            Run(guest.AddGuestCommand);
            Assert.True(_app.Device.WaitFor(() => viewModel.Guests.Any(), Wait));
            // FullName joins name and surname with a space.
            Assert.Equal("Ada Lovelace", viewModel.Guests.Single().FullName);
        }

        [Fact]
        public void APaidBookingGoesThroughItsPaymentAndItsStatusFollowsTheResult()
        {
            var create = Pick(OpenCalendar("Sauna", DateTime.Today.AddDays(5)), "14:00");
            Run(((ReservationCreatePageViewModel)create.BindingContext).ReservationCreateCommand);

            // This card leaves the booking pending and the app stays on the form.
            Pay(create, "1234 5678 9012 3456");
            Assert.Same(create, _app.WaitForPage<ReservationCreatePage>());
            // The server holds the booking as pending too.
            Assert.Equal((int)ReservationStatus.Pending, SaunaStatus());

            // The unpaid-dues question is still open on the form: Pay again, with a valid card.
            Pay(create, "4242 4242 4242 4242");
            var list = _app.WaitForPage<ReservationPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(list).Contains(StatusOf(ReservationStatus.Approved)), Wait));
            Assert.Equal((int)ReservationStatus.Approved, SaunaStatus());
            OverTheDashboard(list);
        }

        private void OverTheDashboard(ReservationPage list)
            => Assert.Equal(new[] { typeof(DashboardPage), typeof(ReservationPage) }, _app.Device.Run(() => list.Navigation.NavigationStack.Select(p => p.GetType()).ToArray()));

        /// <summary>
        /// Answers the unpaid-dues question with Pay and fills in the payment page as the web view
        /// would, handing its script's message to the web view's bridge.
        /// </summary>
        private void Pay(ReservationCreatePage create, string cardNumber)
        {
            // The Pay button belongs to the unpaid-dues question shown on the form.
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<IconableButton>(create).Any(b => b.Text == "Pay"), Wait));
            _app.Device.Run(() => Ui.FindAll<IconableButton>(create).First(b => b.Text == "Pay").Command.Execute(null));

            var web = _app.WaitForPage<WebViewPage>();
            var url = _app.Device.Run(() => ((UrlWebViewSource)((WebView)web.Content).Source).Url);
            // The payment page, fetched from the server, names the facility being paid for.
            Assert.Contains("Sauna", _app.Server.GetStringAsync(url).Result);
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["cardNumber"] = cardNumber });
            // Posting the card returns a page whose script calls invoke with a quoted message.
            var result = _app.Server.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
            // Captures the quoted argument, e.g. invoke("abc") yields abc; with no match
            // Groups[1].Value is an empty string.
            var message = Regex.Match(result, "invoke\\(\"([^\"]*)\"\\)").Groups[1].Value;
            // Hands the message to the bridge as the payment page's script would.
            _app.Device.Run(() => CustomWebView.JavascriptBridgeInvoked(message));
        }

        /// <summary>
        /// Signs in and opens the page in the current tab (until the home tab is built, in a tab
        /// of its own).
        /// </summary>
        private T SignInAndOpen<T>(Func<Page> page) where T : Page
        {
            Ui.SignIn(_app, Email, Password);
            Assert.True(_app.Device.WaitFor(() => Application.Current.MainPage is MainTabbedPage, Wait));
            _app.Device.Run(() =>
            {
                var main = (MainTabbedPage)Application.Current.MainPage;
                // A tab is added only when the current tab is not a CustomNavigationPage, so
                // NavigateTo has one to push on.
                if (!(main.CurrentPage is CustomNavigationPage))
                    main.Children.Add(new CustomNavigationPage(new ContentPage()));
            });
            _app.Device.Run(() => NavigationManager.NavigateTo(page()));
            return _app.WaitForPage<T>();
        }

        /// <summary>
        /// Signs in and opens the user's bookings from the dashboard's menu.
        /// </summary>
        private ReservationPage FromTheMenu()
        {
            Ui.SignIn(_app, Email, Password);
            var dashboard = _app.WaitForPage<DashboardPage>();
            // Finds the dashboard tile bound to the reservation menu item that carries a gesture
            // recognizer; it is searched afresh on each call.
            View Bookings() => Ui.FindAll<View>(dashboard).FirstOrDefault(v => v.BindingContext is MenuItemDto { Type: MenuType.Reservation } && v.GestureRecognizers.Any());
            Assert.True(_app.Device.WaitFor(() => Bookings() != null, Wait));
            _app.Device.Run(() => ((TapGestureRecognizer)Bookings().GestureRecognizers.First()).SendTapped(Bookings()));
            return _app.WaitForPage<ReservationPage>();
        }

        /// <summary>
        /// From the user's bookings: a new booking, the facility, then the day in its calendar.
        /// </summary>
        private ReservationCalendarPage OpenCalendar(string facility, DateTime day, bool signIn = true)
        {
            // Either signs in and comes from the menu, or continues from the bookings list already
            // shown.
            var list = signIn ? FromTheMenu() : _app.WaitForPage<ReservationPage>();
            Run(((ReservationPageViewModel)list.BindingContext).NewReservationCommand);
            var facilities = _app.WaitForPage<FacilitiesPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(facilities).Contains(facility), Wait));
            _app.Device.Run(() =>
            {
                // Each facility's button is bound to its FacilityDto; the button's own
                // CommandParameter is passed, as a tap would.
                var button = Ui.FindAll<IconableButton>(facilities).First(b => ((FacilityDto)b.BindingContext).Name == facility);
                button.Command.Execute(button.CommandParameter);
            });
            var calendar = _app.WaitForPage<ReservationCalendarPage>();
            // Setting the date picker makes the calendar load that day's hours.
            _app.Device.Run(() => Ui.FindAll<DatePicker>(calendar).Single().Date = day);
            var viewModel = (ReservationCalendarPageViewModel)calendar.BindingContext;
            // Waits until the 10:00 cell exists, the chosen day is selected and both loading flags
            // are off, so the hours read next belong to that day.
            Assert.True(_app.Device.WaitFor(() => Hour(calendar, "10:00") != null && viewModel.SelectedDate == day.Date && !viewModel.IsLoading && !viewModel.IsPageLoading, Wait));
            return calendar;
        }

        private ReservationCreatePage Pick(ReservationCalendarPage calendar, string time)
        {
            // The last recognizer on the hour's grid is the one that opens the create form.
            _app.Device.Run(() => ((TapGestureRecognizer)Hour(calendar, time).GestureRecognizers.Last()).SendTapped(Hour(calendar, time)));
            var create = _app.WaitForPage<ReservationCreatePage>();
            // The form is ready once it holds the picked hour.
            Assert.True(_app.Device.WaitFor(() => ((ReservationCreatePageViewModel)create.BindingContext).SelectedTimeSlot != null, Wait));
            return create;
        }

        private static View Hour(Page calendar, string time)
            => Ui.FindAll<Grid>(calendar).FirstOrDefault(g => (g.BindingContext as FacilityWorkingHourDto)?.Time == time);

        /// <summary>
        /// Index 1 is the free-places text of the cell.
        /// </summary>
        private string FreePlaces(Page calendar, string time) => _app.Device.Run(() => Texts(Hour(calendar, time))[1]);

        private void Run(System.Windows.Input.ICommand command) => _app.Device.Run(() => command.Execute(null));

        private static List<string> Texts(Element root)
            => Ui.FindAll<Label>(root).Select(l => l.Text ?? l.FormattedText?.ToString()).ToList();

        /// <summary>
        /// Takes the status text from the app's own ReservationDto, so it matches what the list
        /// shows for that status.
        /// </summary>
        private static string StatusOf(ReservationStatus status) => new ReservationDto { Status = status }.StatusName;

        /// <summary>
        /// Single: the resident must have exactly one sauna booking on the server.
        /// </summary>
        private int SaunaStatus() => Bookings("Sauna").Single().GetProperty("status").GetInt32();

        private List<JsonElement> Bookings(string facility)
            => JsonDocument.Parse(OnServer(HttpMethod.Get, "reservations", null).Content.ReadAsStringAsync().Result).RootElement
                .EnumerateArray().Where(b => b.GetProperty("facilityName").GetString() == facility).ToList();

        /// <summary>
        /// The resident's call to the API from elsewhere (another device, site 1).
        /// </summary>
        private HttpResponseMessage OnServer(HttpMethod method, string path, object body)
        {
            // A password grant with the resident's credentials; a new token is fetched on each
            // call.
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = Email, ["password"] = Password });
            var token = JsonDocument.Parse(_app.Server.PostAsync(_app.ApiUrl + "/account/token", form).Result.Content.ReadAsStringAsync().Result).RootElement.GetProperty("access_token").GetString();
            var request = new HttpRequestMessage(method, _app.ApiUrl + "/mobileapi/" + path);
            if (body != null)
                request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            request.Headers.Add("Authorization", "Bearer " + token);
            // SiteId and ProfileId headers set the site and profile the call acts for.
            request.Headers.Add("SiteId", "1");
            request.Headers.Add("ProfileId", "21");
            // Blocks on the response and returns it whatever its status, so callers check success
            // themselves.
            return _app.Server.SendAsync(request).Result;
        }

        [Fact]
        public void ADailyFacilityIsBookedForTheWholeDay()
        {
            var day = DateTime.Today.AddDays(7);
            // The Guest Flat is booked by the day, though the 10:00 hour is picked.
            var create = Pick(OpenCalendar("Guest Flat", day), "10:00");
            Run(((ReservationCreatePageViewModel)create.BindingContext).ReservationCreateCommand);

            var list = _app.WaitForPage<ReservationPage>();
            Assert.True(_app.Device.WaitFor(() => Texts(list).Contains("Guest Flat"), Wait));
            var booking = Bookings("Guest Flat").Single();
            // The booking runs from the start of the day to the start of the next, e.g. day 00:00
            // to day+1 00:00.
            Assert.Equal(day, booking.GetProperty("reservationStartDate").GetDateTime());
            Assert.Equal(day.AddDays(1), booking.GetProperty("reservationEndDate").GetDateTime());
        }
    }
}
