/*
 * Java client interface: callers can check whether it is enabled, capture an event with a scope
 * and an extra Object, flush with a long argument, and close it.
 */
using System;

namespace IO.Sentry.Core {
    [global::Android.Runtime.Register ("io/sentry/core/ISentryClient", "", "IO.Sentry.Core.ISentryClientInvoker")]
    public interface ISentryClient : global::Android.Runtime.IJavaObject {
        bool IsEnabled {
            [global::Android.Runtime.Register ("isEnabled", "()Z", "GetIsEnabledHandler:IO.Sentry.Core.ISentryClientInvoker, Sentry.Xamarin.Android")]
            get;
        }

        /// <summary>
        /// Takes a SentryEvent, a Scope and a plain java.lang.Object and returns a protocol
        /// SentryId; all three parameters and the result are nullable.
        /// </summary>
        [global::Android.Runtime.Register ("captureEvent", "(Lio/sentry/core/SentryEvent;Lio/sentry/core/Scope;Ljava/lang/Object;)Lio/sentry/core/protocol/SentryId;", "GetCaptureEvent_Lio_sentry_core_SentryEvent_Lio_sentry_core_Scope_Ljava_lang_Object_Handler:IO.Sentry.Core.ISentryClientInvoker, Sentry.Xamarin.Android")]
        IO.Sentry.Core.Protocol.SentryId? CaptureEvent (IO.Sentry.Core.SentryEvent? p0, IO.Sentry.Core.Scope? p1, Java.Lang.Object? p2);

        [global::Android.Runtime.Register ("close", "()V", "GetCloseHandler:IO.Sentry.Core.ISentryClientInvoker, Sentry.Xamarin.Android")]
        void Close ();

        /// <summary>
        /// Descriptor (J)V takes a single 64-bit long and returns nothing.
        /// </summary>
        [global::Android.Runtime.Register ("flush", "(J)V", "GetFlush_JHandler:IO.Sentry.Core.ISentryClientInvoker, Sentry.Xamarin.Android")]
        void Flush (long p0);

    }
}
