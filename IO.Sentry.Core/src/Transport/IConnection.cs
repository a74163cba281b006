/*
 * Java connection with two operations: sending an event along with an arbitrary Java Object, and
 * closing.
 */
using System;

namespace IO.Sentry.Core.Transport {
    [global::Android.Runtime.Register ("io/sentry/core/transport/Connection", "", "IO.Sentry.Core.Transport.IConnectionInvoker")]
    public interface IConnection : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("close", "()V", "GetCloseHandler:IO.Sentry.Core.Transport.IConnectionInvoker, Sentry.Xamarin.Android")]
        void Close ();

        /// <summary>
        /// In (Lio/sentry/core/SentryEvent;Ljava/lang/Object;)V the second argument is an untyped
        /// java.lang.Object, and nothing is returned.
        /// </summary>
        [global::Android.Runtime.Register ("send", "(Lio/sentry/core/SentryEvent;Ljava/lang/Object;)V", "GetSend_Lio_sentry_core_SentryEvent_Ljava_lang_Object_Handler:IO.Sentry.Core.Transport.IConnectionInvoker, Sentry.Xamarin.Android")]
        void Send (IO.Sentry.Core.SentryEvent? p0, Java.Lang.Object? p1);

    }
}
