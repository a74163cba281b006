/*
 * Single-method Java callback, registered as io/sentry/core/hints/DiskFlushNotification, whose
 * markFlushed takes no arguments and returns nothing (descriptor ()V).
 */
namespace IO.Sentry.Core.Hints {
    [global::Android.Runtime.Register ("io/sentry/core/hints/DiskFlushNotification", "", "IO.Sentry.Core.Hints.IDiskFlushNotificationInvoker")]
    public interface IDiskFlushNotification : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("markFlushed", "()V", "GetMarkFlushedHandler:IO.Sentry.Core.Hints.IDiskFlushNotificationInvoker, Sentry.Xamarin.Android")]
        void MarkFlushed ();

    }
}
