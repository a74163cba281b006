namespace IO.Sentry.Core {

	// Named by SentryOptions' lists; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/Integration", "", "IO.Sentry.Core.IIntegrationInvoker")]
	public interface IIntegration : global::Android.Runtime.IJavaObject {
	}
}
