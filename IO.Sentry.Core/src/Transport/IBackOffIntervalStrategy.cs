/*
 * Turns an int argument into a long delay; descriptor (I)J takes a 32-bit int and returns a 64-bit
 * long, and the Java name gives the unit as milliseconds.
 */
namespace IO.Sentry.Core.Transport {
    [global::Android.Runtime.Register ("io/sentry/core/transport/IBackOffIntervalStrategy", "", "IO.Sentry.Core.Transport.IBackOffIntervalStrategyInvoker")]
    public interface IBackOffIntervalStrategy : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("nextDelayMillis", "(I)J", "GetNextDelayMillis_IHandler:IO.Sentry.Core.Transport.IBackOffIntervalStrategyInvoker, Sentry.Xamarin.Android")]
        long NextDelayMillis (int p0);

    }
}
