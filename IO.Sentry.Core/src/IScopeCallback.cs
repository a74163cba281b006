/*
 * Java callback whose run method receives a Scope and returns void, registered as
 * io/sentry/core/ScopeCallback.
 */
namespace IO.Sentry.Core {
    [global::Android.Runtime.Register ("io/sentry/core/ScopeCallback", "", "IO.Sentry.Core.IScopeCallbackInvoker")]
    public interface IScopeCallback : global::Android.Runtime.IJavaObject {
        [global::Android.Runtime.Register ("run", "(Lio/sentry/core/Scope;)V", "GetRun_Lio_sentry_core_Scope_Handler:IO.Sentry.Core.IScopeCallbackInvoker, Sentry.Xamarin.Android")]
        void Run (IO.Sentry.Core.Scope? p0);

    }
}
