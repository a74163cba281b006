/*
 * Checks the Android head's platform services by what the app does with them: the headers the API
 * server records, the calls the Firebase Analytics and Facebook App Events bindings capture, and
 * the window's screen brightness. The header test reads the server's request log before and after
 * a sign-in and keeps only the new entries. The analytics test counts the captured calls first and
 * then inspects only the later ones, locking each list while reading it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Firebase.Analytics;
using Ixrolia.DependencyServices;
using Ixrolia.Helper;
using Ixrolia.Modules;
using Ixrolia.Modules.Dashboard;
using Ixrolia.Modules.QrPass;
using Ixrolia.Utility;
using Xamarin.Essentials;
using Xamarin.Facebook.AppEvents;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The Android head's platform services as the app uses them on the device: the device's id and
    /// language on each request, page views sent to analytics, the screen's brightness.
    /// </summary>
    [Collection("App")]
    public sealed class PlatformTests
    {
        private const string Email = "resident@demo.test";
        private const string Password = "Demo1234!";
        private readonly AppFixture _app;

        public PlatformTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void EachRequestCarriesTheDevicesIdAndLanguage()
        {
            // Read before the culture is changed; every logged request's DeviceInfo is compared
            // against this value.
            var deviceId = _app.Device.Run(() => DependencyService.Get<IDeviceService>().GetDeviceId());

            // The phone set to Turkish.
            var language = CultureInfo.DefaultThreadCurrentUICulture;
            // DefaultThreadCurrentUICulture applies to threads that have not set their own
            // culture; the old value is put back in finally so later tests run under it.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("tr-TR");
            SentRequest[] sent;
            try
            {
                Assert.Equal("tr-TR", _app.Device.Run(() => DependencyService.Get<ILanguageService>().GetDeviceLanguage()));
                // Signing out first makes the sign-in that follows send the token request and the
                // API calls again.
                Ui.SignOut(_app);
                // Entries already in the log; Skip(before) below keeps only the requests made by
                // this sign-in.
                var before = SentRequests().Length;
                Ui.SignIn(_app, Email, Password);
                _app.WaitForPage<MainTabbedPage>();
                sent = SentRequests().Skip(before).ToArray();
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentUICulture = language;
            }

            // Both the token request and at least one API call must be among the new requests, so
            // the All check below covers both kinds.
            Assert.Contains(sent, x => x.Path == "/account/token");
            Assert.Contains(sent, x => x.Path.StartsWith("/mobileapi/"));
            Assert.NotEmpty(deviceId);
            // Compared as a tuple, so a failure shows both values at once.
            Assert.All(sent, x => Assert.Equal((deviceId, "tr-TR"), (x.DeviceInfo, x.Language)));
        }

        [Fact]
        public void APageShownIsSentToFirebaseAndFacebook()
        {
            // Counts taken before signing in; Since skips them, so only calls caused by this
            // sign-in are checked.
            var screens = Count(FirebaseAnalytics.Calls);
            var events = Count(AppEventsLogger.Events);

            Ui.SignIn(_app, Email, Password);
            _app.WaitForPage<DashboardPage>();

            // SetCurrentScreen's arguments are the activity, the screen name and the screen class
            // name.
            Assert.True(_app.Device.WaitFor(() => Since(FirebaseAnalytics.Calls, screens).Any(x => x.Method == "SetCurrentScreen"
                && x.Arguments[0] == Platform.CurrentActivity && (string)x.Arguments[1] == "DashboardPage" && (string)x.Arguments[2] == "Xamarin-DashboardPage"), TimeSpan.FromSeconds(30)));
            // LogEvent's first argument is the event name, here the page's type name.
            Assert.Contains(Since(FirebaseAnalytics.Calls, screens), x => x.Method == "LogEvent" && (string)x.Arguments[0] == "DashboardPage");
            Assert.Contains("DashboardPage", Since(AppEventsLogger.Events, events));
        }

        [Fact]
        public void TheQrPassPageRaisesTheBrightnessToFullAndRestoresIt()
        {
            Ui.SignIn(_app, "resident@demo.test", "Demo1234!");
            _app.WaitForPage<MainTabbedPage>();
            // Local function reading the window's brightness attribute afresh on each call.
            float Brightness() => _app.Device.Run(() => Platform.CurrentActivity.Window.Attributes.ScreenBrightness);

            _app.Device.Run(() => NavigationManager.PushModalToRoot(new QrPassPage(LoginProvider.GetCurrentSite())));
            _app.WaitForPage<QrPassPage>();
            // 1f is the top of the window brightness attribute's range, which runs from 0 to 1.
            Assert.True(_app.Device.WaitFor(() => Brightness() == 1f, TimeSpan.FromSeconds(30)));

            // Back to the device's setting, 128 of 255, once the page goes.
            _app.Device.Run(() => NavigationManager.PopModal());
            // 128 / 255f is about 0.502 and a float, so it is compared within a small tolerance
            // rather than exactly.
            Assert.True(_app.Device.WaitFor(() => Math.Abs(Brightness() - 128 / 255f) < 0.001, TimeSpan.FromSeconds(30)));
        }

        /// <summary>
        /// Shape of one logged request; the case-insensitive option below maps the server's
        /// property names onto it.
        /// </summary>
        private sealed record SentRequest(string Method, string Path, string DeviceInfo, string Language);

        private SentRequest[] SentRequests()
            => JsonSerializer.Deserialize<SentRequest[]>(_app.Server.GetStringAsync(_app.ApiUrl + "/_control/platform/requests").Result,
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

        /// <summary>
        /// Locks on the list itself, the same object Since locks, so the count is not read in the
        /// middle of a write made under that lock.
        /// </summary>
        private static int Count<T>(System.Collections.Generic.List<T> calls)
        {
            lock (calls)
                return calls.Count;
        }

        private static T[] Since<T>(System.Collections.Generic.List<T> calls, int count)
        {
            lock (calls)
                return calls.Skip(count).ToArray();
        }
    }
}
