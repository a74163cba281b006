/*
 * Wraps a Java user record so .NET code can create one, read and set its string fields and its map
 * of other string values, hand it extra properties and clone it. Each member calls the Java method
 * named in its Register attribute over JNI, with one static peer-member table shared by all
 * instances. String setters copy the value into a new Java string and delete that local reference
 * in a finally block. The map setters convert the dictionary to a Java Map and keep the managed
 * object alive until the call returns. Clone returns a new wrapper around the object that Java's
 * clone produces.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']"
	[global::Android.Runtime.Register ("io/sentry/core/protocol/User", DoNotGenerateAcw=true)]
	public sealed class User : global::Java.Lang.Object, global::IO.Sentry.Core.IUnknownPropertiesConsumer, global::Java.Lang.ICloneable {
		/// <summary>
		/// Shared by all User instances; binds "io/sentry/core/protocol/User" and resolves the
		/// "name.descriptor" keys used by each member.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/sentry/core/protocol/User", typeof (User));
	
		/// <summary>
		/// JNI handle of the Java User class, read from the shared table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table to the base class for its member lookups.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Paired with ThresholdType, tells the base class which Java class and managed type this
		/// wrapper binds.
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
		/// Wraps a Java User that already exists, such as one returned by Clone; transfer decides
		/// who owns the reference.
		/// </summary>
		internal User (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Binds to the Java no-argument constructor, descriptor "()V".
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe User () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java object is already bound to this peer, no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// The Java object is created in two steps so the handle can be bound before
				// construction completes.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// This wrapper takes over the local reference and keeps its own lasting reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Every string field here follows one shape: the getter converts the Java string, and the
		/// setter makes a new Java string and frees it afterwards.
		/// </summary>
		public unsafe string? Email {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='getEmail' and count(parameter)=0]"
			[Register ("getEmail", "()Ljava/lang/String;", "")]
			get {
				try {
					// Key is "getEmail" plus its JNI descriptor; a mismatch with the Java class
					// fails only when called.
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getEmail.()Ljava/lang/String;", this, null);
					// GetString converts the Java string and takes over the local reference.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='setEmail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setEmail", "(Ljava/lang/String;)V", "")]
			set {
				// A fresh Java string is made for this call, so only its local reference needs
				// freeing, not the managed string.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setEmail.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Runs even if setEmail throws, so no local reference is left over.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This id is a string, unlike the Long id on SentryThread, so its descriptor names
		/// java.lang.String.
		/// </summary>
		public unsafe string? Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getId.()Ljava/lang/String;", this, null);
					// Converts the Java id string and takes over the local reference.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='setId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setId", "(Ljava/lang/String;)V", "")]
			set {
				// Copies the id into a new Java string that the finally below deletes.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Stored and passed as a plain string; this wrapper does no parsing or checking.
		/// </summary>
		public unsafe string? IpAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='getIpAddress' and count(parameter)=0]"
			[Register ("getIpAddress", "()Ljava/lang/String;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getIpAddress.()Ljava/lang/String;", this, null);
					// Converts the returned Java string, taking over its local reference.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='setIpAddress' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setIpAddress", "(Ljava/lang/String;)V", "")]
			set {
				// The new Java string lives only for this call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setIpAddress.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Other values are a Java Map of String to String, seen here as IDictionary of string to
		/// string.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string>? Others {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='getOthers' and count(parameter)=0]"
			[Register ("getOthers", "()Ljava/util/Map;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getOthers.()Ljava/util/Map;", this, null);
					// Wraps the returned Java Map and takes over its local reference.
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='setOthers' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
			[Register ("setOthers", "(Ljava/util/Map;)V", "")]
			set {
				// Converts the dictionary to a Java Map local reference before the try, so the
				// finally frees exactly this one.
				IntPtr native_value = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setOthers.(Ljava/util/Map;)V", this, __args);
				} finally {
					// The managed dictionary stays reachable until setOthers returns; then the
					// converted reference is deleted.
					global::System.GC.KeepAlive (value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same string pattern as Email and Id.
		/// </summary>
		public unsafe string? Username {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='getUsername' and count(parameter)=0]"
			[Register ("getUsername", "()Ljava/lang/String;", "")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getUsername.()Ljava/lang/String;", this, null);
					// Converts the username and takes over the local reference.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='setUsername' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setUsername", "(Ljava/lang/String;)V", "")]
			set {
				// A new Java string for this call, deleted in the finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setUsername.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Frees the string even when the call fails.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='acceptUnknownProperties' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
		public unsafe void AcceptUnknownProperties (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? unknown)
		{
			// Converts the unknown-properties map into a Java Map local reference, before the try
			// so the finally can free it.
			IntPtr native_unknown = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (unknown);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_unknown);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("acceptUnknownProperties.(Ljava/util/Map;)V", this, __args);
			} finally {
				// Holds the managed map through the call, then frees the converted reference.
				global::System.GC.KeepAlive (unknown);
				JNIEnv.DeleteLocalRef (native_unknown);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='User']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Lio/sentry/core/protocol/User;", "")]
		public unsafe global::IO.Sentry.Core.Protocol.User? Clone ()
		{
			// The Java clone is declared to return User, not Object, as the descriptor
			// "()Lio/sentry/core/protocol/User;" shows, so the result is already the right type.
			try {
				// How deep the copy goes is decided by the Java clone method that is called here.
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("clone.()Lio/sentry/core/protocol/User;", this, null);
				// Wraps the cloned Java object in a new User wrapper that takes over its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.User> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
