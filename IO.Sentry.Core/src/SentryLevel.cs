/*
 * Wraps the Java enum SentryLevel. Its one bound constant, Error, is read from the Java static
 * field on each access, so no value is held on the managed side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core {

	// A Java enum: its constants come from the Java side, read from its static fields.
	[global::Android.Runtime.Register ("io/sentry/core/SentryLevel", DoNotGenerateAcw=true)]
	public sealed class SentryLevel : global::Java.Lang.Enum {
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/SentryLevel", typeof (SentryLevel));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal SentryLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("ERROR")]
		public static global::IO.Sentry.Core.SentryLevel Error {
			get {
				// The key is the field name followed by its JNI type. TransferLocalRef gives the
				// returned local reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryLevel> (_members.StaticFields.GetObjectValue ("ERROR.Lio/sentry/core/SentryLevel;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
