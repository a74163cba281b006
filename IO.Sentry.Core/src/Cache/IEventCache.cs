/*
 * Java event cache exposed to C#, with one method to store an event and one to discard it;
 * extending Java's Iterable also lets a cache be iterated.
 */
namespace IO.Sentry.Core.Cache {
    [global::Android.Runtime.Register ("io/sentry/core/cache/IEventCache", "", "IO.Sentry.Core.Cache.IEventCacheInvoker")]
    public interface IEventCache : global::Java.Lang.IIterable {
        /// <summary>
        /// Descriptor (Lio/sentry/core/SentryEvent;)V means one SentryEvent argument and no return
        /// value, the same shape as Store.
        /// </summary>
        [global::Android.Runtime.Register ("discard", "(Lio/sentry/core/SentryEvent;)V", "GetDiscard_Lio_sentry_core_SentryEvent_Handler:IO.Sentry.Core.Cache.IEventCacheInvoker, Sentry.Xamarin.Android")]
        void Discard (IO.Sentry.Core.SentryEvent? p0);

        [global::Android.Runtime.Register ("store", "(Lio/sentry/core/SentryEvent;)V", "GetStore_Lio_sentry_core_SentryEvent_Handler:IO.Sentry.Core.Cache.IEventCacheInvoker, Sentry.Xamarin.Android")]
        void Store (IO.Sentry.Core.SentryEvent? p0);

    }
}
