using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ixrolia.Device;
using Xamarin.Forms;
using Xunit;

namespace Ixrolia.Tests
{
    /// <summary>
    /// The ApiServer in its own process and the app started once for all tests, as the device
    /// starts it, with its files in a fresh folder.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        private readonly Process _server;

        public AppFixture()
        {
            ApiUrl = "http://127.0.0.1:" + FreePort();
            DeviceDirectory = Path.Combine(Path.GetTempPath(), "ixrolia-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("IXROLIA_API_URL", ApiUrl);
            Environment.SetEnvironmentVariable("IXROLIA_DEVICE_DIR", DeviceDirectory);

            _server = Process.Start(new ProcessStartInfo("dotnet", $"ApiServer.dll --urls {ApiUrl}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            _server.OutputDataReceived += (sender, e) => { };
            _server.BeginOutputReadLine();
            WaitForServer();

            Device = DeviceHost.Start();
        }

        public DeviceHost Device { get; }

        public string ApiUrl { get; }

        public string DeviceDirectory { get; }

        public HttpClient Server { get; } = new HttpClient();

        /// <summary>
        /// Waits until the app shows a page of type T, itself or as the tabbed or navigation page
        /// around the page shown, and gives it.
        /// </summary>
        public T WaitForPage<T>(int seconds = 30) where T : Page
        {
            T page = null;
            Assert.True(Device.WaitFor(() => (page = Shown<T>()) != null, TimeSpan.FromSeconds(seconds)),
                $"expected {typeof(T).Name}, the app shows {Device.CurrentPage?.GetType().Name}");
            return page;
        }

        private T Shown<T>() where T : Page
        {
            for (Element element = Device.CurrentPage; element != null; element = element.Parent)
                if (element is T page)
                    return page;
            return null;
        }

        public void SetMaintenance(bool on)
        {
            var body = new StringContent($"{{\"on\": {on.ToString().ToLowerInvariant()}}}", Encoding.UTF8, "application/json");
            Server.PostAsync(ApiUrl + "/_control/maintenance", body).Result.EnsureSuccessStatusCode();
        }

        public void Dispose()
        {
            if (!_server.HasExited)
                _server.Kill();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void WaitForServer()
        {
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    Server.GetAsync(ApiUrl + "/mobileapi/resources").Result.EnsureSuccessStatusCode();
                    return;
                }
                catch (AggregateException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("the ApiServer did not start");
        }
    }

    [CollectionDefinition("App")]
    public sealed class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
