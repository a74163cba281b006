/*
 * Walks through the app's startup paths for the seeded resident. It covers signing out, an empty
 * or wrong password and signing in. It also covers a restart with a saved session, an expired
 * access token, tokens the server refuses, an unreachable server and maintenance mode. Most tests
 * sign in first, then change saved state and start again from AppStartupPage, several through the
 * fixture's Restart. Each then waits for the page the startup should pick. Tests that change
 * shared settings, such as the API address or maintenance mode, put them back in a finally block
 * so later tests in the collection see the normal server.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Login;
using Ixrolia.Modules.Unavailable;
using Ixrolia.Utility;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The startup job: sign-in, the main page, the session and the startup's error routes.
    /// </summary>
    [Collection("App")]
    public sealed class StartupTests
    {
        private const string Email = "resident@demo.test";
        private const string Password = "Demo1234!";
        private readonly AppFixture _app;

        public StartupTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void AStartWithoutSessionShowsTheSignInPage()
        {
            Ui.SignOut(_app);
            // After signing out, no session may remain.
            Assert.False(_app.Device.Run(() => LoginProvider.IsLoggedIn()));
        }

        [Fact]
        public void AnEmptyFieldGetsTheAppsCheckAndAWrongPasswordTheServersError()
        {
            Ui.SignIn(_app, Email, "");
            var page = _app.WaitForPage<LoginPage>();
            // An empty password is caught by the app itself and shown as the required-field toast.
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(page) == "This field is required", TimeSpan.FromSeconds(5)));

            Ui.SignIn(_app, Email, "wrong");
            page = _app.WaitForPage<LoginPage>();
            // A wrong password reaches the server, whose error mentions the password. If the check
            // fails, the current toast is printed as the message.
            Assert.True(_app.Device.WaitFor(() => Ui.Toast(page)?.Contains("password") == true, TimeSpan.FromSeconds(10)), _app.Device.Run(() => Ui.Toast(page)));
            Assert.False(_app.Device.Run(() => LoginProvider.IsLoggedIn()));
        }

        [Fact]
        public void TheRightPasswordShowsTheMainPageForTheFirstSite()
        {
            Ui.SignIn(_app, Email, Password);

            _app.WaitForPage<MainTabbedPage>();
            Assert.Equal("Demo Residence", _app.Device.Run(() => LoginProvider.GetCurrentSite().SiteName));
            Assert.Equal("Deniz Yılmaz", _app.Device.Run(() => LoginProvider.GetUser().Fullname));
        }

        [Fact]
        public void ARestartGoesStraightToTheMainPage()
        {
            Ui.SignIn(_app, Email, Password);
            _app.WaitForPage<MainTabbedPage>();

            // Starts a second device process from the test output folder, told to exit with
            // --exit-after 8. It picks up the session saved by the sign-in above and prints the
            // pages it shows.
            var device = Process.Start(new ProcessStartInfo("dotnet", "Ixrolia.Device.dll --exit-after 8")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // Reads all output before waiting for exit, so a full output pipe can't block the
            // child while the test waits.
            var output = device.StandardOutput.ReadToEnd();
            device.WaitForExit();

            // The saved session must take it straight to the main page without passing the sign-in
            // page.
            Assert.Contains("page: Ixrolia.Modules.MainTabbedPage", output);
            Assert.DoesNotContain("LoginPage", output);
        }

        [Fact]
        public void AnExpiredAccessTokenIsRefreshedOnTheNextCall()
        {
            Ui.SignIn(_app, Email, Password);
            _app.WaitForPage<MainTabbedPage>();
            // Kept to check later that the refresh replaced the token pair.
            var refreshToken = _app.Device.Run(() => LoginProvider.GetRefreshToken());

            _app.Restart(() =>
            {
                // Only the access token is spoiled; the refresh token stays valid, so startup can
                // renew the session.
                LoginProvider.ExpireAuthorizationToken();
                NavigationManager.SetToMainPage(new AppStartupPage());
            });

            _app.WaitForPage<MainTabbedPage>();
            // A new refresh token, and an access token without the expired marker, show that a
            // refresh took place.
            Assert.NotEqual(refreshToken, _app.Device.Run(() => LoginProvider.GetRefreshToken()));
            Assert.DoesNotContain("expired", _app.Device.Run(() => LoginProvider.GetAccessToken()));
        }

        [Fact]
        public void ASessionTheServerRefusesAtTheStartShowsTheSignInPageAndSigningInGoesOn()
        {
            Ui.SignIn(_app, Email, Password);
            _app.WaitForPage<MainTabbedPage>();
            // Counts the pages shown so far, so that only pages shown after the restart are
            // checked at the end.
            var shownBefore = _app.Device.Shown.Count;

            // Tokens the server doesn't know (as after its restart), saved for the next start.
            _app.Restart(() =>
            {
                LoginProvider.ExpireAuthorizationTokenAndRefreshToken();
                NavigationManager.SetToMainPage(new AppStartupPage());
            });

            _app.WaitForPage<LoginPage>();
            Assert.False(_app.Device.Run(() => LoginProvider.IsLoggedIn()));
            // signOut is false because the refused session has already left the app signed out on
            // the sign-in page.
            Ui.SignIn(_app, Email, Password, signOut: false);
            _app.WaitForPage<MainTabbedPage>();
            // The refused tokens must lead only to the sign-in page, never to the global exception
            // page.
            Assert.DoesNotContain(_app.Device.Shown.Skip(shownBefore), page => page is GlobalExceptionPage);
        }

        [Fact]
        public void WithTheServerDownTheAppShowsNoConnection()
        {
            Ui.SignIn(_app, Email, Password);
            _app.WaitForPage<MainTabbedPage>();

            // Points the app at a local port the test expects nothing to answer on, so API calls
            // fail to connect.
            Environment.SetEnvironmentVariable("IXROLIA_API_URL", "http://127.0.0.1:9");
            try
            {
                // With no QR passes kept for offline use (those show OfflineQrPassPage instead).
                _app.Device.Run(() =>
                {
                    // Clears the cached offline QR passes so that startup takes the no-connection
                    // route.
                    CacheHelper.RemoveAsync<object>(CacheKeys.OfflineQrPassData).Wait();
                    NavigationManager.SetToMainPage(new AppStartupPage());
                });
                _app.WaitForPage<InternetConnectionNotFoundPage>();
            }
            finally
            {
                // Restores the fixture's API address for the tests that follow.
                Environment.SetEnvironmentVariable("IXROLIA_API_URL", _app.ApiUrl);
            }
        }

        [Fact]
        public void UnderMaintenanceTheAppShowsItAndItsRetryReturnsOnceItEnds()
        {
            Ui.SignIn(_app, Email, Password);
            _app.WaitForPage<MainTabbedPage>();

            // Switches the server into maintenance; the finally block switches it back even if a
            // wait fails.
            _app.SetMaintenance(true);
            ServiceUnavailablePage page;
            try
            {
                _app.Restart(() => NavigationManager.SetToMainPage(new AppStartupPage()));
                page = _app.WaitForPage<ServiceUnavailablePage>();

                // Still under maintenance: the retry comes back to the same page.
                var retry = page;
                _app.Restart(() => ((ServiceUnavailablePageViewModel)retry.BindingContext).CheckApiCommand.Execute(null));
                page = _app.WaitForPage<ServiceUnavailablePage>();
            }
            finally
            {
                _app.SetMaintenance(false);
            }

            // With maintenance off, the same retry command now leads to the main page.
            _app.Restart(() => ((ServiceUnavailablePageViewModel)page.BindingContext).CheckApiCommand.Execute(null));
            _app.WaitForPage<MainTabbedPage>();
        }

    }
}
