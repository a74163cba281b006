/*
 * Exposes a Java generic class to managed code through JNI. The static Create passes a Java Class
 * to the Java factory and wraps what comes back, and CreateInstance then asks that object for a
 * new instance. Every call goes through the shared _members table, which finds each Java method by
 * name plus JNI signature, so those strings must match the Java declarations exactly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core {
	/// <java-name>
	/// io/sentry/core/OptionsContainer
	/// </java-name>
	[global::Android.Runtime.Register ("io/sentry/core/OptionsContainer", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public sealed class OptionsContainer : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// One member table for the class, keyed by its JNI name; class_ref, ThresholdClass and
		// ThresholdType all read from it.
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/OptionsContainer", typeof (OptionsContainer));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Lets the runtime wrap an existing Java object; transfer says whether this wrapper takes
		// over the given reference.
		internal OptionsContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='OptionsContainer']/method[@name='create' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("create", "(Ljava/lang/Class;)Lio/sentry/core/OptionsContainer;", "")]
		[Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe global::IO.Sentry.Core.OptionsContainer Create (global::Java.Lang.Class clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Class goes to Java as a null reference (IntPtr.Zero) and is not rejected
				// on the managed side.
				__args [0] = new JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("create.(Ljava/lang/Class;)Lio/sentry/core/OptionsContainer;", __args);
				// TransferLocalRef hands the returned local reference to the wrapper, so nothing
				// here releases it.
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.OptionsContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps clazz reachable until the Java call returns, so its handle stays valid
				// during the call.
				global::System.GC.KeepAlive (clazz);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='OptionsContainer']/method[@name='createInstance' and count(parameter)=0]"
		[Register ("createInstance", "()Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object CreateInstance ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("createInstance.()Ljava/lang/Object;", this, null);
				// The result is typed only as Java.Lang.Object; the T parameter is recorded for
				// Java alone, so callers must cast it themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
