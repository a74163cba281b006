namespace IO.Sentry.Core {

	// Named by SentryOptions' lists; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/EventProcessor", "", "IO.Sentry.Core.IEventProcessorInvoker")]
	public interface IEventProcessor : global::Android.Runtime.IJavaObject {
	}
}
