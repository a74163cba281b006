/*
 * Receives a map of unknown properties from Java; the java.util.Map in the descriptor appears in
 * C# as an IDictionary with string keys and nullable Java.Lang.Object values.
 */
using System;
using System.Collections.Generic;

namespace IO.Sentry.Core {
    [global::Android.Runtime.Register ("io/sentry/core/IUnknownPropertiesConsumer", "", "IO.Sentry.Core.IUnknownPropertiesConsumerInvoker")]
    public interface IUnknownPropertiesConsumer : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("acceptUnknownProperties", "(Ljava/util/Map;)V", "GetAcceptUnknownProperties_Ljava_util_Map_Handler:IO.Sentry.Core.IUnknownPropertiesConsumerInvoker, Sentry.Xamarin.Android")]
        void AcceptUnknownProperties (System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? p0);

    }
}
