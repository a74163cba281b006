// Stands in for AndroidX.Core.App.NotificationManagerCompat (Xamarin.AndroidX.Core): the device lets the app notify.
using Android.Content;

namespace AndroidX.Core.App
{
    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        NotificationManagerCompat()
        {
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public bool AreNotificationsEnabled() => true;
    }
}
