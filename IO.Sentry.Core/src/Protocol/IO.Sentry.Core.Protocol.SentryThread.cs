/*
 * Wraps a Java thread description so .NET code can create one and read or set its id, name,
 * priority, stack trace and state, along with three Boolean flags. Each member calls the Java
 * method named in its Register attribute over JNI. Values cross as Java boxed objects (Long,
 * Integer, Boolean), strings or wrappers, so null is a value of its own and reaches Java as a null
 * reference. Strings are copied into new Java strings that are deleted after each call. Object
 * arguments are passed by their existing handle and held with GC.KeepAlive until the call returns.
 * The Stacktrace property links this class to the SentryStackTrace wrapper in both directions.
 * Instances share one static peer-member table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']"
	[global::Android.Runtime.Register ("io/sentry/core/protocol/SentryThread", DoNotGenerateAcw=true)]
	public sealed class SentryThread : global::Java.Lang.Object, global::IO.Sentry.Core.IUnknownPropertiesConsumer {
		/// <summary>
		/// Shared by every instance; binds "io/sentry/core/protocol/SentryThread" and resolves each
		/// "name.descriptor" key used below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/sentry/core/protocol/SentryThread", typeof (SentryThread));
	
		/// <summary>
		/// JNI handle of the Java class, taken from the shared table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this class's shared table for its own member lookups.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, reports to the base class which Java class and managed type this
		/// wrapper stands for.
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
		/// Wraps an already existing Java thread object; transfer decides whether this wrapper owns
		/// the incoming reference.
		/// </summary>
		internal SentryThread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe SentryThread () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this peer, so it is not
			// replaced by a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Allocation and construction are separate steps, with the handle bound in between
				// so the peer exists before the Java constructor finishes.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Uses a boxed Long rather than long, so "not set" can be read and written as null.
		/// </summary>
		public unsafe global::Java.Lang.Long? Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/Long;", "")]
			get {
				try {
					// Descriptor "()Ljava/lang/Long;" must match the Java getter exactly; a
					// primitive long return would need a different descriptor and call.
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getId.()Ljava/lang/Long;", this, null);
					// GetObject wraps the returned Long and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setId' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
			[Register ("setId", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null id is sent as a zero handle, which Java receives as null; otherwise
					// the existing Java object's handle is passed as is, with no copy.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setId.(Ljava/lang/Long;)V", this, __args);
				} finally {
					// The Long wrapper must outlive the call, because its finalizer could release
					// the handle that Java is still reading.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe string? Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getName.()Ljava/lang/String;", this, null);
					// GetString turns the returned Java string into a .NET string and takes over
					// the local reference.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setName", "(Ljava/lang/String;)V", "")]
			set {
				// A new Java string is made from the managed one, so the managed string needs no
				// KeepAlive; only this local reference must be freed.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setName.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs even when the Java call throws, so each set never leaks a local
					// reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A boxed Integer again, so a priority of null stays distinct from 0.
		/// </summary>
		public unsafe global::Java.Lang.Integer? Priority {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='getPriority' and count(parameter)=0]"
			[Register ("getPriority", "()Ljava/lang/Integer;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPriority.()Ljava/lang/Integer;", this, null);
					// Wraps the returned Integer, taking over its local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setPriority' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
			[Register ("setPriority", "(Ljava/lang/Integer;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null becomes a zero handle, so Java gets null rather than a default number.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setPriority.(Ljava/lang/Integer;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Links a thread to a SentryStackTrace; the getter and setter pass wrapper objects, not
		/// copies of the frames.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.SentryStackTrace? Stacktrace {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='getStacktrace' and count(parameter)=0]"
			[Register ("getStacktrace", "()Lio/sentry/core/protocol/SentryStackTrace;", "")]
			get {
				try {
					// The descriptor names the Java class
					// "io/sentry/core/protocol/SentryStackTrace", so that class binding and this
					// one must agree.
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getStacktrace.()Lio/sentry/core/protocol/SentryStackTrace;", this, null);
					// The returned Java object is wrapped as SentryStackTrace, reached through
					// that type, and given the local reference.
					return global::IO.Sentry.Core.Protocol.SentryStackTrace.GetObject<global::IO.Sentry.Core.Protocol.SentryStackTrace> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setStacktrace' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.SentryStackTrace']]"
			[Register ("setStacktrace", "(Lio/sentry/core/protocol/SentryStackTrace;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Sends the stack trace's own handle, or a zero handle for null.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setStacktrace.(Lio/sentry/core/protocol/SentryStackTrace;)V", this, __args);
				} finally {
					// Keeps the SentryStackTrace wrapper, and so its Java reference, alive through
					// the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe string? State {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='getState' and count(parameter)=0]"
			[Register ("getState", "()Ljava/lang/String;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getState.()Ljava/lang/String;", this, null);
					// Like Name, state is read as a Java string and converted to a .NET string.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setState' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setState", "(Ljava/lang/String;)V", "")]
			set {
				// Converts state into a fresh Java string local reference for this one call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setState.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Frees that string reference whether or not setState succeeded.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='acceptUnknownProperties' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
		public unsafe void AcceptUnknownProperties (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? unknown)
		{
			// Converts the map to a Java Map local reference before the try, so the finally frees
			// exactly this one.
			IntPtr native_unknown = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (unknown);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_unknown);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("acceptUnknownProperties.(Ljava/util/Map;)V", this, __args);
			} finally {
				// The managed map stays reachable until the Java call returns; then the local
				// reference is freed.
				global::System.GC.KeepAlive (unknown);
				JNIEnv.DeleteLocalRef (native_unknown);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='isCrashed' and count(parameter)=0]"
		[Register ("isCrashed", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsCrashed ()
		{
			try {
				// isCrashed returns a boxed Boolean, so the result is true, false or null; callers
				// must handle null as well.
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("isCrashed.()Ljava/lang/Boolean;", this, null);
				// Wraps the Boolean and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='isCurrent' and count(parameter)=0]"
		[Register ("isCurrent", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsCurrent ()
		{
			try {
				// Same three-valued result as IsCrashed, here for whether the thread was current.
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("isCurrent.()Ljava/lang/Boolean;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='isDaemon' and count(parameter)=0]"
		[Register ("isDaemon", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsDaemon ()
		{
			try {
				// Also a boxed Boolean: true, false or null.
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("isDaemon.()Ljava/lang/Boolean;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setCrashed' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setCrashed", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetCrashed (global::Java.Lang.Boolean? crashed)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent as a zero handle, so Java can be told the flag is
				// unknown rather than false.
				__args [0] = new JniArgumentValue (crashed == null ? IntPtr.Zero : ((global::Java.Lang.Object) crashed).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setCrashed.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				// Keeps the Boolean wrapper alive until setCrashed has returned.
				global::System.GC.KeepAlive (crashed);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setCurrent' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setCurrent", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetCurrent (global::Java.Lang.Boolean? current)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null handling as SetCrashed: a zero handle for null, otherwise the object's
				// handle.
				__args [0] = new JniArgumentValue (current == null ? IntPtr.Zero : ((global::Java.Lang.Object) current).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setCurrent.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (current);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='SentryThread']/method[@name='setDaemon' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setDaemon", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetDaemon (global::Java.Lang.Boolean? daemon)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the daemon flag by handle, with null sent as a zero handle.
				__args [0] = new JniArgumentValue (daemon == null ? IntPtr.Zero : ((global::Java.Lang.Object) daemon).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setDaemon.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				// Holds the wrapper until the call is done, so its handle stays valid.
				global::System.GC.KeepAlive (daemon);
			}
		}

	}
}
