/*
 * Binds the Java Scope class for managed code. The two constructors create a new Java Scope with a
 * breadcrumb limit and, optionally, a before-breadcrumb callback, and each property and method
 * forwards to the Java member of the same name through JNI. Object arguments are passed as raw
 * handles, with null sent as IntPtr.Zero. Strings and lists are first turned into temporary local
 * references, which are deleted in finally blocks. Returned references are wrapped, and the
 * wrapper takes ownership of them. All scope data lives in the Java object; the managed side keeps
 * only its handle and the static member table.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core {

	/// <java-name>
	/// io/sentry/core/Scope
	/// </java-name>
	[global::Android.Runtime.Register ("io/sentry/core/Scope", DoNotGenerateAcw=true)]
	public sealed class Scope : global::Java.Lang.Object, global::Java.Lang.ICloneable {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared by every Scope wrapper; each call names its Java method as "name.signature", and
		/// that string must match the Java declaration exactly or the lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/Scope", typeof (Scope));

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

		/// <summary>
		/// Used by the runtime to wrap an existing Java Scope without creating a new one.
		/// </summary>
		internal Scope (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/constructor[@name='Scope' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe Scope (int maxBreadcrumb) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object already exists, and running the rest
			// would create a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxBreadcrumb);
				// Creation is split in two so that SetHandle can bind the new Java reference to
				// this wrapper before FinishCreateInstance, which receives this wrapper as its
				// target.
				var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/constructor[@name='Scope' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='io.sentry.core.SentryOptions.BeforeBreadcrumbCallback']]"
		[Register (".ctor", "(ILio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;)V", "")]
		public unsafe Scope (int maxBreadcrumb, global::IO.Sentry.Core.SentryOptions.IBeforeBreadcrumbCallback beforeBreadcrumbCallback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (maxBreadcrumb);
				// A null callback is passed to the Java constructor as a null reference; a
				// non-null one must be a Java-backed object, because the cast to Java.Lang.Object
				// is needed to reach its Handle.
				__args [1] = new JniArgumentValue (beforeBreadcrumbCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) beforeBreadcrumbCallback).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;)V", this, __args);
			} finally {
				// Keeps the callback wrapper alive until the Java constructor has returned, so its
				// handle stays valid for the call.
				global::System.GC.KeepAlive (beforeBreadcrumbCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='getExtras' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> Extras {
			[Register ("getExtras", "()Ljava/util/Map;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getExtras.()Ljava/util/Map;", this, null);
					// The map reference returned by getExtras is wrapped as a string-keyed
					// dictionary, and the wrapper takes ownership of the local reference.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='getFingerprint' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<string> Fingerprint {
			[Register ("getFingerprint", "()Ljava/util/List;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFingerprint.()Ljava/util/List;", this, null);
					// Wraps the Java list from getFingerprint; its elements are read as strings.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setFingerprint", "(Ljava/util/List;)V", "")]
			set {
				// Converts the managed list into a Java list local reference before the call,
				// because the Java setter needs a Java object.
				IntPtr native_value = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setFingerprint.(Ljava/util/List;)V", this, __args);
				} finally {
					// The temporary list reference is deleted whether or not the Java call throws,
					// so local references do not pile up across repeated sets.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					// Keeps the managed list alive until the conversion and the call are both
					// complete.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='getLevel' and count(parameter)=0]"
		public unsafe global::IO.Sentry.Core.SentryLevel Level {
			[Register ("getLevel", "()Lio/sentry/core/SentryLevel;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getLevel.()Lio/sentry/core/SentryLevel;", this, null);
					// The level comes back as a wrapped Java object, not as a C# enum value.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLevel", "(Lio/sentry/core/SentryLevel;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Assigning null sends a null reference to setLevel.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setLevel.(Lio/sentry/core/SentryLevel;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='getTags' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IDictionary<string, string> Tags {
			[Register ("getTags", "()Ljava/util/Map;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getTags.()Ljava/util/Map;", this, null);
					// Tags are wrapped as a dictionary with string keys and string values, unlike
					// Extras, whose values are Java objects.
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='getTransaction' and count(parameter)=0]"
		public unsafe string Transaction {
			[Register ("getTransaction", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getTransaction.()Ljava/lang/String;", this, null);
					// GetString converts the Java string into a managed string and releases the
					// local reference, because ownership is transferred.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setTransaction", "(Ljava/lang/String;)V", "")]
			set {
				// The managed string is copied into a new Java string before the call; that local
				// reference is deleted in the finally block below.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setTransaction.(Ljava/lang/String;)V", this, __args);
				} finally {
					// No KeepAlive is needed here, since only the Java copy of the string is
					// passed across.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='getUser' and count(parameter)=0]"
		public unsafe global::IO.Sentry.Core.Protocol.User User {
			[Register ("getUser", "()Lio/sentry/core/protocol/User;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getUser.()Lio/sentry/core/protocol/User;", this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.User> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setUser", "(Lio/sentry/core/protocol/User;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// User is already a Java-backed type, so its Handle is read directly without a
					// cast; null is sent as IntPtr.Zero.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setUser.(Lio/sentry/core/protocol/User;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='addBreadcrumb' and count(parameter)=1 and parameter[1][@type='io.sentry.core.Breadcrumb']]"
		[Register ("addBreadcrumb", "(Lio/sentry/core/Breadcrumb;)V", "")]
		public unsafe void AddBreadcrumb (global::IO.Sentry.Core.Breadcrumb breadcrumb)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null breadcrumb is forwarded to Java as a null reference; whether it is
				// accepted is decided by the Java addBreadcrumb.
				__args [0] = new JniArgumentValue ((breadcrumb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) breadcrumb).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("addBreadcrumb.(Lio/sentry/core/Breadcrumb;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (breadcrumb);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='clearBreadcrumbs' and count(parameter)=0]"
		[Register ("clearBreadcrumbs", "()V", "")]
		public unsafe void ClearBreadcrumbs ()
		{
			try {
				// No arguments are passed, so there is nothing to keep alive or release.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("clearBreadcrumbs.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Lio/sentry/core/Scope;", "")]
		public unsafe global::IO.Sentry.Core.Scope Clone ()
		{
			try {
				// Calls the Java clone and wraps the returned reference as a new managed Scope
				// that owns it.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("clone.()Lio/sentry/core/Scope;", this, null);
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Scope> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='setExtra' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setExtra", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void SetExtra (string key, string value)
		{
			// Key and value are each turned into a Java string local reference before the call;
			// both are deleted in the finally block.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setExtra.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both local references are released even if setExtra throws, in the same order
				// they were created.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='Scope']/method[@name='setTag' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setTag", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void SetTag (string key, string value)
		{
			// Same marshalling as SetExtra, but the pair goes to setTag, so it ends up in the map
			// that Tags reads.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setTag.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees both temporary Java strings once setTag has returned or thrown.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

	}
}
