/*
 * Hides the soft keyboard for the current activity's window. It also attaches or detaches the
 * keyboard-overlay listener on the shared AndroidBug5497WorkaroundForXamarinAndroid instance.
 */
using Android.Content;
using Android.Views.InputMethods;
using Ixrolia.DependencyServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(ForceKeyboardService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class ForceKeyboardService : IForceKeyboardService
    {
        public void DismissKeyboard()
        {
            // When the activity has no window, the token is null rather than the call throwing.
            var view = Platform.CurrentActivity.Window?.DecorView.WindowToken;
            InputMethodManager inputMethodManager = InputMethodManager.FromContext(Platform.AppContext);
            // NotAlways hides the keyboard only if the user did not open it explicitly.
            inputMethodManager?.HideSoftInputFromWindow(view, HideSoftInputFlags.NotAlways);
        }

        public void EnableKeyboardOverlayListener()
        {
            // Enable and Disable act on the same singleton instance, so callers should pair them.
            AndroidBug5497WorkaroundForXamarinAndroid.Instance.AddListener();
        }

        public void DisableKeyboardOverlayListener()
        {
            AndroidBug5497WorkaroundForXamarinAndroid.Instance.RemoveListener();
        }
    }
}
