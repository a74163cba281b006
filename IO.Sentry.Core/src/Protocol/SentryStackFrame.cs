using System;
using Android.Runtime;

namespace IO.Sentry.Core.Protocol {

	// Named by the binding's signatures; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/protocol/SentryStackFrame", DoNotGenerateAcw=true)]
	public sealed class SentryStackFrame : global::Java.Lang.Object {
		internal SentryStackFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
