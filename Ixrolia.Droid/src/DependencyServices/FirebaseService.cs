/*
 * Sends screen views, events, the user ID and user properties to Firebase Analytics. Each method
 * fetches the analytics instance for the current activity on every call, so a current activity
 * must exist when any of them runs. No state is kept between calls.
 */
using Android.OS;
using Ixrolia.DependencyServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Ixrolia.Droid.DependencyServices;

[assembly: Dependency(typeof(FirebaseService))]
namespace Ixrolia.Droid.DependencyServices
{
    public class FirebaseService : IFirebaseService
    {
        public void TrackAppPage(string pageName)
        {
            var fbInstance = Firebase.Analytics.FirebaseAnalytics.GetInstance(Platform.CurrentActivity);
            // The screen class is the page name with a prefix. For example, "Home" is recorded as
            // screen "Home" with class "Xamarin-Home".
            fbInstance.SetCurrentScreen(Platform.CurrentActivity, pageName, "Xamarin-" + pageName);
        }
        /// <summary>
        /// The category serves twice: as the logged event's name and as the item ID parameter. The
        /// event name goes into the item name parameter, and the content type is the fixed text
        /// "string".
        /// </summary>
        public void TrackAppEvent(string firebaseEventCategory, string eventName)
        {
            Bundle param1 = new Bundle();
            param1.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ItemId, firebaseEventCategory);
            param1.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ItemName, eventName);
            param1.PutString(Firebase.Analytics.FirebaseAnalytics.Param.ContentType, "string");
            var fbInstance = Firebase.Analytics.FirebaseAnalytics.GetInstance(Platform.CurrentActivity);
            fbInstance.LogEvent(firebaseEventCategory, param1);
        }

        public void SetUser(string userId)
        {
            var fbInstance = Firebase.Analytics.FirebaseAnalytics.GetInstance(Platform.CurrentActivity);
            fbInstance.SetUserId(userId);
        }

        public void SetUserProperty(string key, string value)
        {
            var fbInstance = Firebase.Analytics.FirebaseAnalytics.GetInstance(Platform.CurrentActivity);
            fbInstance.SetUserProperty(key, value);

        }
    }
}
