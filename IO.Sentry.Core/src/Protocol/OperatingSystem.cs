using System;
using Android.Runtime;

namespace IO.Sentry.Core.Protocol {

	// Named by the binding's signatures; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/protocol/OperatingSystem", DoNotGenerateAcw=true)]
	public sealed class OperatingSystem : global::Java.Lang.Object {
		internal OperatingSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
