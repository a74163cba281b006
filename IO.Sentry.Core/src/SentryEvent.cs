/*
 * Wraps the Java SentryEvent. The public constructor creates a new Java event from a throwable,
 * and Level reads and writes the event's level through the Java getLevel and setLevel methods.
 * Every member goes through _members, which ties lookups to io/sentry/core/SentryEvent.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core {

	// The event SentryHelper sends: made from a Java throwable, with its level.
	[global::Android.Runtime.Register ("io/sentry/core/SentryEvent", DoNotGenerateAcw=true)]
	public sealed class SentryEvent : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/SentryEvent", typeof (SentryEvent));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal SentryEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe SentryEvent (global::Java.Lang.Throwable throwable) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The runtime may have bound this wrapper to an existing Java event already, and
			// making another Java instance here would leave one of them unbound.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null throwable reaches the Java constructor as null.
				__args [0] = new JniArgumentValue ((throwable == null) ? IntPtr.Zero : throwable.Handle);
				// The handle is set between allocation and the Java constructor call, so the new
				// object is bound to this wrapper before its constructor runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
			} finally {
				// The throwable must outlive the Java constructor call that reads its handle.
				global::System.GC.KeepAlive (throwable);
			}
		}

		public unsafe global::IO.Sentry.Core.SentryLevel Level {
			[Register ("getLevel", "()Lio/sentry/core/SentryLevel;", "")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getLevel.()Lio/sentry/core/SentryLevel;", this, null);
				// The level comes back as a wrapper around the Java enum constant.
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setLevel", "(Lio/sentry/core/SentryLevel;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passing a null value hands null to the Java setLevel.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setLevel.(Lio/sentry/core/SentryLevel;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}
	}
}
