// Stands in for Xamarin.Facebook.AppEvents.AppEventsLogger (Xamarin.Facebook.Core): records each app event logged.
using System.Collections.Generic;
using Android.Content;

namespace Xamarin.Facebook.AppEvents
{
    public sealed class AppEventsLogger : Java.Lang.Object
    {
        AppEventsLogger()
        {
        }

        /// <summary>Every event logged, oldest first. Lock on it to read.</summary>
        public static List<string> Events { get; } = new List<string>();

        public static AppEventsLogger NewLogger(Context context) => new AppEventsLogger();

        public void LogEvent(string eventName)
        {
            lock (Events)
            {
                Events.Add(eventName);
            }
        }
    }
}
