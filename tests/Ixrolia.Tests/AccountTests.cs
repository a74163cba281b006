/*
 * Drives the account pages end to end against the shared app and server of the "App" collection's
 * AppFixture. Each test signs in or out through the Ui helpers, then Open clears navigation down
 * to a blank ContentPage and pushes the page under test. Type and Press set entry text and run
 * button commands on the UI loop through _app.Device.Run, and WaitFor polls until the app reacts.
 * Verification codes come from the server's control endpoint through SentCode. A page that
 * succeeds pops back to the blank ContentPage, which the tests check by its exact type.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Ixrolia.CustomControls;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.DeveloperOptions;
using Ixrolia.Modules.Register;
using Ixrolia.Modules.Settings;
using Ixrolia.Modules.Verification;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The account: name and phone changes, my properties, the sign-up's last step and the
    /// developer options. Their pages have no entry in the app yet, so the tests open them.
    /// </summary>
    [Collection("App")]
    public sealed class AccountTests
    {
        private const string Member = "member@demo.test";
        private const string Password = "Demo1234!";
        private readonly AppFixture _app;

        public AccountTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ANameChangeIsSavedAndAnEmptyNameGetsTheAppsCheck()
        {
            // Waits for MainTabbedPage, so the session is ready before the page is opened.
            SignIn(Member, Password);
            var page = Open(() => new ChangeFullNamePage(LoginProvider.GetUser()));

            // A single space counts as an empty name, so the app's own check shows its message on
            // the first entry and nothing is sent.
            Type(page, 0, " ");
            Press(page, 0);
            Assert.Equal("Please enter your name and surname", _app.Device.Run(() => Ui.FindAll<IconableEntry>(page).First().ErrorMessage));

            Type(page, 0, "Ece Yıldız");
            Press(page, 0);
            // Success pops back to the blank ContentPage that Open put underneath. The exact type
            // is compared, so a page derived from ContentPage does not count.
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage.GetType() == typeof(ContentPage), TimeSpan.FromSeconds(10)));
            Assert.Equal("Ece Yıldız", _app.Device.Run(() => LoginProvider.GetUser().Fullname));
        }

        [Fact]
        public void APhoneChangeNeedsTheCodeTheServerSent()
        {
            SignIn(Member, Password);
            var page = Open(() => new ChangePhoneNumberPage(LoginProvider.GetUser().PhoneCredentialId, typeof(ContentPage)));
            // Waits for the view model to set SelectedPhoneMask before a number is typed.
            Assert.True(_app.Device.WaitFor(() => ((ChangePhoneNumberPageViewModel)page.BindingContext).SelectedPhoneMask != null, TimeSpan.FromSeconds(10)));

            Type(page, 0, "5550011234");
            Press(page, 0);
            var verification = _app.WaitForPage<VerificationPage>();

            // A wrong code keeps the verification page open and shows a toast instead.
            Type(verification, 0, "000000");
            Press(verification, 0);
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(verification) == "The verification code is incorrect", TimeSpan.FromSeconds(10)));

            // The app sends the typed 5550011234 with the 90 prefix, so the server keeps the code
            // under 905550011234, which is also the number the user ends up with.
            Type(verification, 0, SentCode("905550011234"));
            Press(verification, 0);
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage.GetType() == typeof(ContentPage), TimeSpan.FromSeconds(10)));
            Assert.Equal("905550011234", _app.Device.Run(() => LoginProvider.GetUser().PhoneNumber));
        }

        [Fact]
        public void MyPropertiesJoinsAMatchedSiteAndLeavesASiteWithTheRetypedCode()
        {
            SignIn(Member, Password);
            var page = Open(() => new RegisterMatchedSitePage(false));
            // Rows joins the site names with commas, so an exact "Hill Park" means the matched
            // list holds that one row and no other.
            Assert.True(_app.Device.WaitFor(() => Rows(page, "MySitesLayout").Contains("Lake Garden") && Rows(page, "MatchedSitesLayout") == "Hill Park", TimeSpan.FromSeconds(10)));

            Tap(page, "MatchedSitesLayout", "Hill Park");
            // Joining moves the site to the pending list. The empty matched list then joins to "".
            Assert.True(_app.Device.WaitFor(() => Rows(page, "PendingSitesLayout") == "Hill Park" && Rows(page, "MatchedSitesLayout") == "", TimeSpan.FromSeconds(10)));

            Tap(page, "MySitesLayout", "Lake Garden");
            Assert.True(_app.Device.WaitFor(() => Ui.FindAll<LeaveSitePopup>(page).Any(), TimeSpan.FromSeconds(10)));
            var popup = _app.Device.Run(() => Ui.FindAll<LeaveSitePopup>(page).First());
            var code = _app.Device.Run(() => Ui.FindAll<Label22Bold>(popup).First().Text);

            // Types a code that can never match the one shown: 1001 when the popup shows 1000,
            // otherwise 1000.
            Type(popup, 0, code == "1000" ? "1001" : "1000");
            // The popup's second button confirms the leave.
            Press(popup, 1);
            Assert.Equal("The verification code is incorrect", _app.Device.Run(() => Ui.FindAll<IconableEntry>(popup).First().ErrorMessage));

            Type(popup, 0, code);
            Press(popup, 1);
            // Once Lake Garden is left, Demo Residence is the only site remaining in my
            // properties.
            Assert.True(_app.Device.WaitFor(() => Rows(page, "MySitesLayout") == "Demo Residence", TimeSpan.FromSeconds(10)));
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(page) == "You have left the property", TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void TheSignUpsLastStepChecksThePasswordsAndCreatesTheUser()
        {
            Ui.SignOut(_app);
            const string phone = "5550099001";
            // The test starts at the sign-up's last step, so it asks the server for a code itself
            // and then reads it back through SentCode.
            var sent = new StringContent($"{{\"Credential\": \"{phone}\", \"CredentialType\": 1}}", Encoding.UTF8, "application/json");
            _app.Server.PostAsync(_app.ApiUrl + "/account/verification/code", sent).Result.EnsureSuccessStatusCode();
            var page = Open(() => new PersonelInformationPage(phone, SentCode(phone)));

            Type(page, 0, "Arda Demir");
            // Entries 2 and 3 take the password and its repeat. Entry 1 is left as it is.
            Type(page, 2, "Secret123!");
            Type(page, 3, "Other123!");
            Press(page, 0);
            Assert.Equal("Your passwords do not match", _app.Device.Run(() => Ui.FindAll<IconableEntry>(page).ElementAt(3).ErrorMessage));
            // A password mismatch must stop before any user is created or signed in.
            Assert.False(_app.Device.Run(() => LoginProvider.IsLoggedIn()));

            Type(page, 3, "Secret123!");
            Press(page, 0);
            var properties = _app.WaitForPage<RegisterMatchedSitePage>();
            Assert.Equal("Arda Demir", _app.Device.Run(() => LoginProvider.GetUser().Fullname));
            // The new user has no matched sites, so the view model turns ShowNotFound on.
            Assert.True(_app.Device.WaitFor(() => ((RegisterMatchedSitePageViewModel)properties.BindingContext).ShowNotFound, TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void DeveloperOptionsShowTheAppAndSessionAndOnlyStaffImpersonate()
        {
            SignIn("staff@velledor.example", "Staff1234!");
            var page = Open(() => new DeveloperOptionsPage());
            var shown = _app.Device.Run(() => Ui.FindAll<Label>(page).Select(x => x.Text).ToList());
            Assert.Contains(_app.Device.Run(() => App.ResourceManager.GetApplicationVersion()), shown);
            Assert.Contains("1", shown);
            Assert.Contains("1534", shown);

            // A staff user may impersonate, and the app goes back to MainTabbedPage as the
            // resident.
            Impersonate(page, "resident@demo.test");
            _app.WaitForPage<MainTabbedPage>();
            Assert.Equal("resident@demo.test", _app.Device.Run(() => LoginProvider.GetUser().EmailAddress));

            page = Open(() => new DeveloperOptionsPage());
            // The session now belongs to the resident, who is not staff, so the view model forbids
            // impersonation and the attempt below only gets a toast.
            Assert.False(_app.Device.Run(() => ((DeveloperOptionsViewModel)page.BindingContext).CanImpersonate));
            Impersonate(page, Member);
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(page) == "Only staff users can impersonate another user.", TimeSpan.FromSeconds(10)));
            // The failed attempt leaves the resident signed in.
            Assert.Equal("resident@demo.test", _app.Device.Run(() => LoginProvider.GetUser().EmailAddress));
        }

        private void SignIn(string credential, string password)
        {
            Ui.SignIn(_app, credential, password);
            _app.WaitForPage<MainTabbedPage>();
        }

        /// <summary>
        /// Pushes the page onto a navigation page of its own, as the settings would.
        /// </summary>
        private T Open<T>(Func<T> create) where T : Page
        {
            // Replaces the whole navigation with a new root, so no page left by an earlier test
            // stays underneath.
            _app.Device.Run(() => NavigationManager.SetToMainPage(new CustomNavigationPage(new ContentPage())));
            Assert.True(_app.Device.WaitFor(() => _app.Device.CurrentPage?.GetType() == typeof(ContentPage), TimeSpan.FromSeconds(10)));
            // create runs on the UI loop, because pages have to be built there.
            _app.Device.Run(() => NavigationManager.NavigateTo(create()));
            return _app.WaitForPage<T>();
        }

        /// <summary>
        /// The index counts IconableEntry controls in the order Ui.FindAll returns them. Setting
        /// the inner _control's Text assigns the typed value.
        /// </summary>
        private void Type(Element root, int index, string text)
            => _app.Device.Run(() => Ui.FindAll<IconableEntry>(root).ElementAt(index)._control.Text = text);

        private void Press(Element root, int index)
            => _app.Device.Run(() =>
            {
                var button = Ui.FindAll<IconableButton>(root).ElementAt(index);
                // Runs the command with its parameter as a tap would. CanExecute is not checked
                // first.
                button.Command.Execute(button.CommandParameter);
            });

        private void Impersonate(Page page, string user)
            => _app.Device.Run(() =>
            {
                // Single throws unless the page has exactly one Entry and one TapGestureRecognizer
                // on its Frames.
                Ui.FindAll<Entry>(page).Single().Text = user;
                var tap = Ui.FindAll<Frame>(page).SelectMany(x => x.GestureRecognizers).OfType<TapGestureRecognizer>().Single();
                tap.Command.Execute(tap.CommandParameter);
            });

        /// <summary>
        /// The sites a list of my properties shows, one per row, joined by commas.
        /// </summary>
        private string Rows(Page page, string list)
            => _app.Device.Run(() => string.Join(",", page.FindByName<StackLayout>(list).Children.Select(row => Ui.FindAll<Label14Bold>(row).First().Text)));

        /// <summary>
        /// Taps the action of a site's row (leave, cancel or join).
        /// </summary>
        private void Tap(Page page, string list, string site)
            => _app.Device.Run(() =>
            {
                // First throws when no row's first Label14Bold shows the site.
                var row = page.FindByName<StackLayout>(list).Children.First(x => Ui.FindAll<Label14Bold>(x).First().Text == site);
                // Takes the first TapGestureRecognizer on any view in the row.
                var tap = Ui.FindAll<View>(row).SelectMany(x => x.GestureRecognizers).OfType<TapGestureRecognizer>().First();
                tap.Command.Execute(tap.CommandParameter);
            });

        /// <summary>
        /// Blocks on .Result until the server answers. The body is a JSON string, so Trim('"')
        /// drops the quotes around the code.
        /// </summary>
        private string SentCode(string credential)
            => _app.Server.GetStringAsync(_app.ApiUrl + "/_control/verification-codes/" + credential).Result.Trim('"');
    }
}
