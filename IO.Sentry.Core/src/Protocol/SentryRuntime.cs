using System;
using Android.Runtime;

namespace IO.Sentry.Core.Protocol {

	// Named by the binding's signatures; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/protocol/SentryRuntime", DoNotGenerateAcw=true)]
	public sealed class SentryRuntime : global::Java.Lang.Object {
		internal SentryRuntime (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
