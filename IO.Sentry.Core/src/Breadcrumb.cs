using System;
using Android.Runtime;

namespace IO.Sentry.Core {

	// Named by the binding's signatures; none of its members is called.
	[global::Android.Runtime.Register ("io/sentry/core/Breadcrumb", DoNotGenerateAcw=true)]
	public sealed class Breadcrumb : global::Java.Lang.Object {
		internal Breadcrumb (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
