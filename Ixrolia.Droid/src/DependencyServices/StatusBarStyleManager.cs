/*
 * Switches the status bar icons between light and dark by toggling the LightStatusBar flag on the
 * current activity's decor view. The change is queued to the main thread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Ixrolia.DependencyServices;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(StatusBarStyleManager))]
namespace Ixrolia.Droid.DependencyServices
{
    public class StatusBarStyleManager : IStatusBarStyleManager
    {
        public void UpdateStatusBarTheme(bool isLightStatusBarIcon)
        {
            // View flags must be changed on the UI thread, so the work is posted rather than run
            // inline. The call returns before the change is applied.
            Device.BeginInvokeOnMainThread(() =>
            {
                Window window = Xamarin.Essentials.Platform.CurrentActivity.Window;
                if (window != null && window.DecorView != null)
                {
                    // Clearing LightStatusBar draws light icons, which suit a dark bar. Setting it
                    // draws dark icons for a light bar. Other visibility flags are left untouched
                    // by the bitwise operations.
                    if (isLightStatusBarIcon)
                    {
                        window.DecorView.SystemUiVisibility &= ~StatusBarVisibility.LightStatusBar;
                    }
                    else
                    {
                        window.DecorView.SystemUiVisibility |= StatusBarVisibility.LightStatusBar;
                    }
                }
            });
        } 
    }
}
