/*
 * Read-only boolean gate: IsSendingAllowed has only a getter, mapped to the Java method
 * isSendingAllowed with descriptor ()Z.
 */
namespace IO.Sentry.Core.Transport {
    [global::Android.Runtime.Register ("io/sentry/core/transport/ITransportGate", "", "IO.Sentry.Core.Transport.ITransportGateInvoker")]
    public interface ITransportGate : global::Android.Runtime.IJavaObject {
        bool IsSendingAllowed {
            [global::Android.Runtime.Register ("isSendingAllowed", "()Z", "GetIsSendingAllowedHandler:IO.Sentry.Core.Transport.ITransportGateInvoker, Sentry.Xamarin.Android")]
            get;
        }

    }
}
