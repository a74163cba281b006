/*
 * Forwards named app events to the Facebook SDK's app-events logger, sending only the event name
 * with no parameters.
 */
using Xamarin.Forms;
using Xamarin.Facebook;
using Xamarin.Facebook.AppEvents;
using Ixrolia.DependencyServices;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(FacebookSdkService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class FacebookSdkService : IFacebookSdkService
    {
        /// <summary>
        /// The logger is static and built from the application context. It is created once when the
        /// class is first used and shared by every instance.
        /// </summary>
        private static readonly AppEventsLogger logger = AppEventsLogger.NewLogger(Xamarin.Essentials.Platform.AppContext);
        public void TrackAppEvent(string eventName)
        {
            logger.LogEvent(eventName);
        }
    }
}
