/*
 * Sends one event and returns an untyped Java Object; extending Java's Closeable gives each
 * transport a Close method as well.
 */
using System;

namespace IO.Sentry.Core.Transport {
    [global::Android.Runtime.Register ("io/sentry/core/transport/ITransport", "", "IO.Sentry.Core.Transport.ITransportInvoker")]
    public interface ITransport : global::Java.IO.ICloseable {
        [global::Android.Runtime.Register ("send", "(Lio/sentry/core/SentryEvent;)Ljava/lang/Object;", "GetSend_Lio_sentry_core_SentryEvent_Handler:IO.Sentry.Core.Transport.ITransportInvoker, Sentry.Xamarin.Android")]
        Java.Lang.Object? Send (IO.Sentry.Core.SentryEvent? p0);

    }
}
