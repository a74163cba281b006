/*
 * Lets managed code read and write a Java object that holds app metadata. Each property getter and
 * setter makes one JNI call to the matching Java getX or setX method, found by name and signature
 * in the shared _members table. Strings cross the boundary as temporary Java strings that each
 * setter frees once the call returns. The single Date property passes an existing Java object
 * handle instead. Instances come from the public constructor, which creates a new Java object, or
 * from the internal handle constructor, which wraps one that already exists, and
 * AcceptUnknownProperties hands a managed dictionary to the Java side as a Map.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']"
	[global::Android.Runtime.Register ("io/sentry/core/protocol/App", DoNotGenerateAcw=true)]
	public sealed class App : global::Java.Lang.Object, global::IO.Sentry.Core.IUnknownPropertiesConsumer {
		/// <summary>
		/// Bound to the Java static field TYPE, but declared const, so reading it makes no JNI
		/// call.
		/// </summary>
		[Register ("TYPE")]
		public const string Type = "app";

		/// <summary>
		/// One table shared by every App instance: it resolves the Java class
		/// io/sentry/core/protocol/App and caches method IDs keyed by the "name.signature" strings
		/// used below, so each Java method is looked up only once.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/protocol/App", typeof (App));

		/// <summary>
		/// The raw JNI class handle, for binding code that needs the jclass itself rather than an
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object at this class's member table instead of its own; the
		/// two attributes hide this plumbing from debugger views and IntelliSense.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The same class handle that class_ref returns, since both read it from the shared member
		/// table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is typeof (App), as passed when _members was built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// the wrapper takes over the given reference. Runtime lookups such as GetObject&lt;App&gt;
		/// in Contexts build their peers through this constructor.
		/// </summary>
		internal App (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/constructor[@name='App' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe App () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is already bound to a Java object, and creating
			// another one here would replace that binding.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object through its no-argument constructor "()V". SetHandle
				// runs between the start and finish calls so the wrapper is bound before creation
				// completes, and TransferLocalRef lets the wrapper take over and release the local
				// reference that creation returned.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Each read or write is a separate JNI call, and no value is stored in a managed field, so
		/// the Java object is always the one source of the value.
		/// </summary>
		public unsafe string AppBuild {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getAppBuild' and count(parameter)=0]"
			[Register ("getAppBuild", "()Ljava/lang/String;", "")]
			get {
				try {
					// The Java method is invoked virtually through its "name.signature" key.
					// TransferLocalRef makes GetString release the returned local reference after
					// it copies the characters into a managed string.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAppBuild.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setAppBuild' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAppBuild", "(Ljava/lang/String;)V", "")]
			set {
				// Creates a Java string as a local reference. The finally block deletes it even if
				// the Java setter throws, so repeated sets don't fill the JNI local reference
				// table.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// stackalloc keeps the one-element argument array on the stack for the length
					// of the call, so no managed array is allocated or pinned.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setAppBuild.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Deleting the local reference does not free the string if the Java setter
					// kept it, because the Java object then holds its own reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same getter and setter round trip as AppBuild, aimed at getAppIdentifier and
		/// setAppIdentifier.
		/// </summary>
		public unsafe string AppIdentifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getAppIdentifier' and count(parameter)=0]"
			[Register ("getAppIdentifier", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAppIdentifier.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setAppIdentifier' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAppIdentifier", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setAppIdentifier.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Name string, read and written through getAppName and setAppName with the same
		/// temporary-string handling as AppBuild.
		/// </summary>
		public unsafe string AppName {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getAppName' and count(parameter)=0]"
			[Register ("getAppName", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAppName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setAppName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAppName", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setAppName.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Unlike the string properties, this value is already a Java Date. The getter returns a
		/// managed wrapper for the Java object, and the setter passes that object's handle directly
		/// instead of creating a temporary.
		/// </summary>
		public unsafe global::Java.Util.Date AppStartTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getAppStartTime' and count(parameter)=0]"
			[Register ("getAppStartTime", "()Ljava/util/Date;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAppStartTime.()Ljava/util/Date;", this, null);
					// GetObject builds the managed Date wrapper around the returned handle and
					// takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setAppStartTime' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
			[Register ("setAppStartTime", "(Ljava/util/Date;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Date is sent as IntPtr.Zero, which the Java setter receives as null.
					__args [0] = new JniArgumentValue (((object) value) == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setAppStartTime.(Ljava/util/Date;)V", this, __args);
				} finally {
					// Keeps value reachable until the Java call returns, so the collector cannot
					// finalize the wrapper and release the handle stored in __args while the call
					// is still running.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Version string, with the same round trip as AppBuild through getAppVersion and
		/// setAppVersion.
		/// </summary>
		public unsafe string AppVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getAppVersion' and count(parameter)=0]"
			[Register ("getAppVersion", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAppVersion.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setAppVersion' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAppVersion", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setAppVersion.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Build type string, bound to getBuildType and setBuildType in the same way.
		/// </summary>
		public unsafe string BuildType {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getBuildType' and count(parameter)=0]"
			[Register ("getBuildType", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getBuildType.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setBuildType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setBuildType", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setBuildType.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Device app hash string, bound to getDeviceAppHash and setDeviceAppHash with the same
		/// local-reference cleanup.
		/// </summary>
		public unsafe string DeviceAppHash {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='getDeviceAppHash' and count(parameter)=0]"
			[Register ("getDeviceAppHash", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getDeviceAppHash.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='setDeviceAppHash' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setDeviceAppHash", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setDeviceAppHash.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='App']/method[@name='acceptUnknownProperties' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
		public unsafe void AcceptUnknownProperties (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> unknown)
		{
			// Converts the managed dictionary into a Java Map and returns a local reference to it.
			// The Java method receives that Map, not the managed dictionary itself.
			IntPtr native_unknown = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (unknown);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_unknown);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("acceptUnknownProperties.(Ljava/util/Map;)V", this, __args);
			} finally {
				// KeepAlive holds unknown until after the Java call, and then the local Map
				// reference is deleted; both steps run even if the call throws.
				global::System.GC.KeepAlive (unknown);
				JNIEnv.DeleteLocalRef (native_unknown);
			}
		}
	}
}
