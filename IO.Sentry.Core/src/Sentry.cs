/*
 * Binds the Java Sentry class so managed code can send an event through its static captureEvent
 * method. The one method passes the event's handle to the Java method through the class's member
 * table and wraps the returned id as a managed SentryId.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core {

	// The SDK's static entry point.
	[global::Android.Runtime.Register ("io/sentry/core/Sentry", DoNotGenerateAcw=true)]
	public sealed class Sentry : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/Sentry", typeof (Sentry));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		internal Sentry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("captureEvent", "(Lio/sentry/core/SentryEvent;)Lio/sentry/core/protocol/SentryId;", "")]
		public static unsafe global::IO.Sentry.Core.Protocol.SentryId CaptureEvent (global::IO.Sentry.Core.SentryEvent sentryEvent)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null event is passed as a zero handle, so the Java method receives null.
				__args [0] = new JniArgumentValue ((sentryEvent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sentryEvent).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("captureEvent.(Lio/sentry/core/SentryEvent;)Lio/sentry/core/protocol/SentryId;", __args);
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.SentryId> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the event, and so its handle, alive until the Java call has returned.
				global::System.GC.KeepAlive (sentryEvent);
			}
		}
	}
}
