/*
 * Checks that the first page the device shows is the startup page, with a view model not in
 * site-change mode and no errors recorded.
 */
using System;
using Ixrolia.Modules;
using Xunit;

namespace Ixrolia.Tests
{
    [Collection("App")]
    public sealed class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void TheDeviceStartsTheAppOnItsStartupPage()
        {
            Assert.True(_app.Device.WaitFor(() => _app.Device.Shown.Count > 0, TimeSpan.FromSeconds(20)));

            // Shown[0] is the first page the device put on screen.
            var page = Assert.IsType<AppStartupPage>(_app.Device.Shown[0]);
            var viewModel = Assert.IsType<AppStartupPageViewModel>(_app.Device.Run(() => page.BindingContext));
            Assert.False(viewModel.IsSiteChange);
            Assert.Empty(_app.Device.Errors);
        }
    }
}
