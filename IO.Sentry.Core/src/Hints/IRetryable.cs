/*
 * Exposes one Java boolean as the C# Retry property, pairing getter getRetry (descriptor ()Z) with
 * setter setRetry ((Z)V); each accessor carries its own registration.
 */
namespace IO.Sentry.Core.Hints {
    [global::Android.Runtime.Register ("io/sentry/core/hints/Retryable", "", "IO.Sentry.Core.Hints.IRetryableInvoker")]
    public interface IRetryable : global::Android.Runtime.IJavaObject {
        bool Retry {
            [global::Android.Runtime.Register ("getRetry", "()Z", "GetGetRetryHandler:IO.Sentry.Core.Hints.IRetryableInvoker, Sentry.Xamarin.Android")]
            get;
            [global::Android.Runtime.Register ("setRetry", "(Z)V", "GetSetRetry_ZHandler:IO.Sentry.Core.Hints.IRetryableInvoker, Sentry.Xamarin.Android")]
            set;
        }

    }
}
