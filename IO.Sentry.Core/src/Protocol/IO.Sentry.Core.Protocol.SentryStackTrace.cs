/*
 * Wraps a Java stack-trace object so .NET code can create one, read and replace its frame list and
 * register map, and hand it extra properties. Each member forwards to the Java method named in its
 * Register attribute through JNI, using one static peer-member table shared by all instances.
 * Arguments become JNI local references and are passed in a one-slot stack buffer. They are
 * released in finally blocks, while GC.KeepAlive holds each managed argument until the Java call
 * has returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryStackTrace']"
	[global::Android.Runtime.Register ("io/sentry/core/protocol/SentryStackTrace", DoNotGenerateAcw=true)]
	public sealed class SentryStackTrace : global::Java.Lang.Object, global::IO.Sentry.Core.IUnknownPropertiesConsumer {
		/// <summary>
		/// One table per class, shared by every instance; it binds the Java class by its JNI name
		/// and resolves the methods below from their "name.descriptor" strings.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/sentry/core/protocol/SentryStackTrace", typeof (SentryStackTrace));
	
		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared table rather than looked up
		/// again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the Java.Lang.Object base, so its own lookups use this class's
		/// bindings.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType below, tells the base class which Java class and which
		/// managed type this wrapper binds.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer states whether this wrapper takes over
		/// the reference it is given.
		/// </summary>
		internal SentryStackTrace (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe SentryStackTrace () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this peer, so creating
			// another here would replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Creation is split in two with SetHandle in between, so this managed peer is
				// bound to the new Java object before FinishCreateInstance completes the
				// no-argument constructor.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef gives the local reference to this wrapper, which keeps its own
				// lasting reference and releases the local one.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe SentryStackTrace (global::System.Collections.Generic.IList<global::IO.Sentry.Core.Protocol.SentryStackFrame>? frames) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The managed list is converted before the try, so the finally below releases exactly
			// the reference made here, even if creation throws.
			IntPtr native_frames = global::Android.Runtime.JavaList<global::IO.Sentry.Core.Protocol.SentryStackFrame>.ToLocalJniHandle (frames);
			try {
				// One slot, matching the single List parameter in "(Ljava/util/List;)V"; slot
				// count and descriptor must both match a real Java constructor or the lookup
				// fails.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_frames);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// Keeps frames reachable until the JNI calls are done, so it cannot be collected
				// while Java may still use the reference built from it; the local reference is
				// then deleted, since JNI local references are limited.
				global::System.GC.KeepAlive (frames);
				JNIEnv.DeleteLocalRef (native_frames);
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::IO.Sentry.Core.Protocol.SentryStackFrame>? Frames {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryStackTrace']/method[@name='getFrames' and count(parameter)=0]"
			[Register ("getFrames", "()Ljava/util/List;", "")]
			get {
				try {
					// The key is the Java method name and its JNI descriptor joined by a dot; a
					// mismatch in either is only caught when the call runs.
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFrames.()Ljava/util/List;", this, null);
					// Wraps the returned Java list as an IList; TransferLocalRef lets the wrapper
					// take over the local reference so none is left behind.
					return global::Android.Runtime.JavaList<global::IO.Sentry.Core.Protocol.SentryStackFrame>.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryStackTrace']/method[@name='setFrames' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;io.sentry.core.protocol.SentryStackFrame&gt;']]"
			[Register ("setFrames", "(Ljava/util/List;)V", "")]
			set {
				// Same steps as the list constructor: convert, pass in one slot, then keep the
				// managed list alive and delete the local reference.
				IntPtr native_value = global::Android.Runtime.JavaList<global::IO.Sentry.Core.Protocol.SentryStackFrame>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setFrames.(Ljava/util/List;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public unsafe global::System.Collections.Generic.IDictionary<string, string>? Registers {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryStackTrace']/method[@name='getRegisters' and count(parameter)=0]"
			[Register ("getRegisters", "()Ljava/util/Map;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getRegisters.()Ljava/util/Map;", this, null);
					// The Java Map of String to String comes back wrapped as an IDictionary of
					// string to string.
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryStackTrace']/method[@name='setRegisters' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
			[Register ("setRegisters", "(Ljava/util/Map;)V", "")]
			set {
				// The dictionary is converted to a Java Map before the try, so the finally can
				// delete this one reference whatever the call does.
				IntPtr native_value = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setRegisters.(Ljava/util/Map;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryStackTrace']/method[@name='acceptUnknownProperties' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
		public unsafe void AcceptUnknownProperties (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? unknown)
		{
			// Passes a string-keyed map of Java objects to the Java side under the
			// IUnknownPropertiesConsumer contract; what it keeps from the map is decided there.
			IntPtr native_unknown = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (unknown);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_unknown);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("acceptUnknownProperties.(Ljava/util/Map;)V", this, __args);
			} finally {
				// Holds the managed map until the call returns, then frees the converted local
				// reference.
				global::System.GC.KeepAlive (unknown);
				JNIEnv.DeleteLocalRef (native_unknown);
			}
		}

	}
}
