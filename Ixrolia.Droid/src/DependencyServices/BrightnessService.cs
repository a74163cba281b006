using Android.Content;
using Android.Views;
using Ixrolia.DependencyServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly:Dependency(typeof(BrightnessService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class BrightnessService : IBrightnessService
    {
        public double GetBrightness()
        {
            // Reads the system-wide setting (0–255), not the window override written by
            // SetBrightness, and gives it on SetBrightness's 0–1 scale.
            return Android.Provider.Settings.System.GetInt(Platform.CurrentActivity.ContentResolver, Android.Provider.Settings.System.ScreenBrightness) / 255.0;
        }

        public void SetBrightness(double brightness)
        {
            var window = Platform.CurrentActivity.Window;
            var layoutParams = new WindowManagerLayoutParams();
            // Copies the current attributes so that only brightness changes.
            layoutParams.CopyFrom(window.Attributes);
            // This is a window-only override on a 0–1 scale (e.g. 0.5 for a system setting of
            // about 128); a negative value follows the system setting.
            layoutParams.ScreenBrightness = (float)brightness;
            window.Attributes = layoutParams;
        }
    }
}
