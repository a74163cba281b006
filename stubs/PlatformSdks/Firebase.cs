// Stands in for Firebase.Analytics.FirebaseAnalytics (Xamarin.Firebase.Analytics): records each screen, event and user setting it is given.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

        FirebaseAnalytics()
        {
        }

        /// <summary>
        /// Every call, oldest first: its method and arguments, e.g. ("SetCurrentScreen", [activity, "Home", "Xamarin-Home"]). Lock on it to read.
        /// </summary>
        public static List<(string Method, object[] Arguments)> Calls { get; } = new List<(string, object[])>();

        public static FirebaseAnalytics GetInstance(Context context) => instance;

        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride) => Record(nameof(SetCurrentScreen), activity, screenName, screenClassOverride);

        public void LogEvent(string name, Bundle parameters) => Record(nameof(LogEvent), name, parameters);

        public void SetUserId(string id) => Record(nameof(SetUserId), id);

        public void SetUserProperty(string name, string value) => Record(nameof(SetUserProperty), name, value);

        static void Record(string method, params object[] arguments)
        {
            lock (Calls)
            {
                Calls.Add((method, arguments));
            }
        }

        public static class Param
        {
            public const string ContentType = "content_type";
            public const string ItemId = "item_id";
            public const string ItemName = "item_name";
        }
    }
}
