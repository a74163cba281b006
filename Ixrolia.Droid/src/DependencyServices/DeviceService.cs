/*
 * Returns the Android ID from the secure settings as the device identifier. It reads the value
 * through the application context's content resolver on each call, and keeps no cached copy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Ixrolia.DependencyServices;
using System.Text;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(DeviceService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class DeviceService : IDeviceService
    {
        public string GetDeviceId()
        {
            return Settings.Secure.GetString(global::Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);
        }
    }
}
