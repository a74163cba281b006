using System;
using Android.Runtime;

namespace IO.Sentry.Core.Protocol {

	// Named by the binding's signatures; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/protocol/Mechanism", DoNotGenerateAcw=true)]
	public sealed class Mechanism : global::Java.Lang.Object {
		internal Mechanism (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
