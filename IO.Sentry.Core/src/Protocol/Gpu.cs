using System;
using Android.Runtime;

namespace IO.Sentry.Core.Protocol {

	// Named by the binding's signatures; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/protocol/Gpu", DoNotGenerateAcw=true)]
	public sealed class Gpu : global::Java.Lang.Object {
		internal Gpu (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
