// Stands in for the Android device: `Ixrolia.Device [link] [--exit-after SECONDS]` runs the app and prints each page it shows.
using System;
using System.Globalization;
using System.Threading;
using Android.OS;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;

namespace Ixrolia.Device
{
    static class Program
    {
        static int Main(string[] args)
        {
            string link = null;
            var exitAfter = 0.0;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--exit-after" && i + 1 < args.Length && double.TryParse(args[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out exitAfter))
                {
                    i++;
                }
                else if (args[i].StartsWith("-") || link != null)
                {
                    Console.Error.WriteLine("usage: Ixrolia.Device [link] [--exit-after SECONDS]");
                    return 2;
                }
                else
                {
                    link = args[i];
                }
            }
            Looper.PrepareMainLooper();
            AndroidEnvironment.UnhandledExceptionRaiser += (s, e) =>
            {
                Console.WriteLine("error: " + e.Exception);
                e.Handled = true;
            };
            DevicePlatform.PageShown += (s, page) => Console.WriteLine(DeviceHost.Describe(page));
            // On Android the system creates the launcher activity. Here Launch is posted to the
            // loop, so it runs on the UI thread as soon as Looper.Loop starts.
            new Handler(Looper.MainLooper).Post(() => DeviceHost.Launch(link));
            using (exitAfter > 0 ? new Timer(_ => Looper.MainLooper.Quit(), null, TimeSpan.FromSeconds(exitAfter), Timeout.InfiniteTimeSpan) : null)
            {
                Looper.Loop();
            }
            return 0;
        }
    }
}
