/*
 * Java logger with three log overloads, each taking a SentryLevel first: a format string with
 * arguments, a message with a Throwable, or a Throwable followed by a format string and arguments.
 */
using System;

namespace IO.Sentry.Core {
    [global::Android.Runtime.Register ("io/sentry/core/ILogger", "", "IO.Sentry.Core.ILoggerInvoker")]
    public interface ILogger : global::Android.Runtime.IJavaObject {
        /// <summary>
        /// With params, C# callers can list format arguments inline, and they reach Java as one
        /// Object array ([Ljava/lang/Object;).
        /// </summary>
        [global::Android.Runtime.Register ("log", "(Lio/sentry/core/SentryLevel;Ljava/lang/String;[Ljava/lang/Object;)V", "GetLog_Lio_sentry_core_SentryLevel_Ljava_lang_String_arrayLjava_lang_Object_Handler:IO.Sentry.Core.ILoggerInvoker, Sentry.Xamarin.Android")]
        void Log (IO.Sentry.Core.SentryLevel? p0, string? p1, params global::Java.Lang.Object?[]? p2);

        /// <summary>
        /// Differs from the first overload only in the third parameter, which the descriptor types
        /// as Throwable instead of Object[].
        /// </summary>
        [global::Android.Runtime.Register ("log", "(Lio/sentry/core/SentryLevel;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetLog_Lio_sentry_core_SentryLevel_Ljava_lang_String_Ljava_lang_Throwable_Handler:IO.Sentry.Core.ILoggerInvoker, Sentry.Xamarin.Android")]
        void Log (IO.Sentry.Core.SentryLevel? p0, string? p1, global::Java.Lang.Throwable? p2);

        [global::Android.Runtime.Register ("log", "(Lio/sentry/core/SentryLevel;Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V", "GetLog_Lio_sentry_core_SentryLevel_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler:IO.Sentry.Core.ILoggerInvoker, Sentry.Xamarin.Android")]
        void Log (IO.Sentry.Core.SentryLevel? p0, global::Java.Lang.Throwable? p1, string? p2, params global::Java.Lang.Object?[]? p3);

    }
}
