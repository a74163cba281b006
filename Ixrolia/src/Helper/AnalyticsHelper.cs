using Ixrolia.DependencyServices;
using Xamarin.Forms;

namespace Ixrolia.Helper
{
    /// <summary>
    /// Sends page views and events to the analytics services the platform registers; without one,
    /// nothing is sent.
    /// </summary>
    public static class AnalyticsHelper
    {
        public static void TrackFirebasePage(string pageName)
        {
            DependencyService.Get<IFirebaseService>()?.TrackAppPage(pageName);
        }

        public static void TrackAppEvent(string eventName)
        {
            DependencyService.Get<IFirebaseService>()?.TrackAppEvent(eventName, eventName);
            DependencyService.Get<IFacebookSdkService>()?.TrackAppEvent(eventName);
        }
    }
}
