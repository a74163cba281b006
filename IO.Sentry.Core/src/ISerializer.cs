/*
 * Converts SentryEvent objects to and from character streams: Serialize writes an event into a
 * java.io.Writer, and DeserializeEvent reads one back from a java.io.Reader.
 */
namespace IO.Sentry.Core {
    [global::Android.Runtime.Register ("io/sentry/core/ISerializer", "", "IO.Sentry.Core.ISerializerInvoker")]
    public interface ISerializer : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("deserializeEvent", "(Ljava/io/Reader;)Lio/sentry/core/SentryEvent;", "GetDeserializeEvent_Ljava_io_Reader_Handler:IO.Sentry.Core.ISerializerInvoker, Sentry.Xamarin.Android")]
        IO.Sentry.Core.SentryEvent? DeserializeEvent (Java.IO.Reader? p0);

        /// <summary>
        /// Returns nothing (V), so its only output is what it writes to the Writer passed in.
        /// </summary>
        [global::Android.Runtime.Register ("serialize", "(Lio/sentry/core/SentryEvent;Ljava/io/Writer;)V", "GetSerialize_Lio_sentry_core_SentryEvent_Ljava_io_Writer_Handler:IO.Sentry.Core.ISerializerInvoker, Sentry.Xamarin.Android")]
        void Serialize (IO.Sentry.Core.SentryEvent? p0, Java.IO.Writer? p1);

    }
}
