/*
 * Wraps a Java SentryOptions object so that .NET code can read and change its settings, each call
 * crossing JNI to the Java object behind Handle. Each property or method pairs a managed member
 * with a static n_ handler and a lazily cached delegate. The managed member encodes a
 * "name.signature" id and calls through the shared _members table. The handler and delegate let
 * Java call back into a managed subclass that overrides that member. Argument references are kept
 * alive or deleted in finally blocks, and returned local references go to conversion helpers with
 * TransferLocalRef. Two nested invoker classes do the same for the callback interfaces, letting
 * managed code call execute on Java implementations.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']"
	[global::Android.Runtime.Register ("io/sentry/core/SentryOptions", DoNotGenerateAcw=true)]
	public class SentryOptions : global::Java.Lang.Object {

		/// <summary>
		/// Resolves and caches JNI method ids for the Java class io/sentry/core/SentryOptions.
		/// Every accessor passes it an id made of the method name, a dot and the JNI signature,
		/// e.g. "getDsn.()Ljava/lang/String;". The table looks up the matching Java method the
		/// first time and reuses it afterwards.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/SentryOptions", typeof (SentryOptions));

		/// <summary>
		/// Handle of the Java class object for SentryOptions, read from the peer table instead of
		/// being looked up by name on each use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table to the Java.Lang.Object base, so the base resolves its own JNI
		/// work against this class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType identify, for the base type, the Java class and managed
		/// type this wrapper binds to.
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
		/// Wraps a Java object that already exists, e.g. one returned by a getter. transfer tells
		/// the base whether to take over the given JNI reference or keep its own.
		/// </summary>
		protected SentryOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/constructor[@name='SentryOptions' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SentryOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// "()V" is the JNI signature of the Java constructor with no parameters.
			const string __id = "()V";

			// A non-zero Handle means a Java object already backs this instance, so the
			// constructor returns instead of creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passes the runtime type of this, not SentryOptions, so a managed subclass is
				// created as its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds the new Java object to this wrapper. TransferLocalRef lets the wrapper
				// take over the local reference returned by StartCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same constructor id once the handle is set, as
				// the Start/Finish pair requires.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed getBeforeBreadcrumb path. It stays null until first
		/// requested and is then reused.
		/// </summary>
		static Delegate? cb_getBeforeBreadcrumb;
#pragma warning disable 0169
		static Delegate GetGetBeforeBreadcrumbHandler ()
		{
			if (cb_getBeforeBreadcrumb == null)
				cb_getBeforeBreadcrumb = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBeforeBreadcrumb);
			return cb_getBeforeBreadcrumb;
		}

		/// <summary>
		/// Runs when Java calls getBeforeBreadcrumb on an object whose managed peer overrides the
		/// property. jnienv and native__this come straight from JNI.
		/// </summary>
		static IntPtr n_GetBeforeBreadcrumb (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller. The lookup returns
			// the managed peer that already exists for it.
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calling the virtual property runs the managed override. ToLocalJniHandle turns the
			// result into a new local reference for Java, or zero when the result is null.
			return JNIEnv.ToLocalJniHandle (__this.BeforeBreadcrumb);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the Java-to-managed setBeforeBreadcrumb path, created once by the handler
		/// below.
		/// </summary>
		static Delegate? cb_setBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_;
#pragma warning disable 0169
		static Delegate GetSetBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_Handler ()
		{
			if (cb_setBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_ == null)
				cb_setBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_);
			return cb_setBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_;
		}

		/// <summary>
		/// Java-to-managed setter. It converts the incoming Java callback to its managed form and
		/// assigns it through the virtual property, so a managed override sees the value.
		/// </summary>
		static void n_SetBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beforeBreadcrumb)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Java implementation that has no managed peer is wrapped in
			// IBeforeBreadcrumbCallbackInvoker, the type named in the interface's Register
			// attribute. A zero handle gives null.
			var beforeBreadcrumb = (global::IO.Sentry.Core.SentryOptions.IBeforeBreadcrumbCallback?) global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions.IBeforeBreadcrumbCallback> (native_beforeBreadcrumb, JniHandleOwnership.DoNotTransfer);
			__this.BeforeBreadcrumb = beforeBreadcrumb!;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getBeforeBreadcrumb' and count(parameter)=0]"
		public virtual unsafe global::IO.Sentry.Core.SentryOptions.IBeforeBreadcrumbCallback BeforeBreadcrumb {
			// The getter and setter each carry a Register attribute with the Java method name, its
			// JNI signature and the handler above. That link is what lets Java reach an override
			// in a managed subclass.
			[Register ("getBeforeBreadcrumb", "()Lio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;", "GetGetBeforeBreadcrumbHandler")]
			get {
				// The id names getBeforeBreadcrumb and its signature: no parameters, returning a
				// SentryOptions$BeforeBreadcrumbCallback.
				const string __id = "getBeforeBreadcrumb.()Lio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;";
				try {
					// Calls getBeforeBreadcrumb on the Java object and gets back a local reference
					// to the result.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives that local reference to the conversion, which finds
					// or creates a managed wrapper. A Java null yields null.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions.IBeforeBreadcrumbCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter's id and handler name both carry the parameter type, matching the Java
			// method setBeforeBreadcrumb(BeforeBreadcrumbCallback).
			[Register ("setBeforeBreadcrumb", "(Lio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;)V", "GetSetBeforeBreadcrumb_Lio_sentry_core_SentryOptions_BeforeBreadcrumbCallback_Handler")]
			set {
				const string __id = "setBeforeBreadcrumb.(Lio/sentry/core/SentryOptions$BeforeBreadcrumbCallback;)V";
				try {
					// One argument slot on the stack. stackalloc memory goes away when the
					// accessor returns, so it needs no cleanup.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null callback is sent as a zero handle, which Java receives as null. Any
					// other value must be a Java.Lang.Object for the cast to succeed, and its
					// handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed callback reachable until the Java call has returned, so
					// the garbage collector cannot release its handle while Java is still using
					// it.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Lazily created delegate for Java calls to getBeforeSend that must reach a managed
		/// override.
		/// </summary>
		static Delegate? cb_getBeforeSend;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the BeforeSend getter. It builds the delegate on
		/// first use and returns the cached one after that.
		/// </summary>
		static Delegate GetGetBeforeSendHandler ()
		{
			if (cb_getBeforeSend == null)
				cb_getBeforeSend = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBeforeSend);
			return cb_getBeforeSend;
		}

		/// <summary>
		/// Java-to-managed getBeforeSend. It finds the managed peer without taking over its
		/// reference and returns its BeforeSend as a new local reference.
		/// </summary>
		static IntPtr n_GetBeforeSend (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BeforeSend);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setBeforeSend that land in a managed override.
		/// </summary>
		static Delegate? cb_setBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_;
#pragma warning disable 0169
		static Delegate GetSetBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_Handler ()
		{
			if (cb_setBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_ == null)
				cb_setBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_);
			return cb_setBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_;
		}

		/// <summary>
		/// Java-to-managed setBeforeSend. A Java callback with no managed peer arrives wrapped in
		/// IBeforeSendCallbackInvoker.
		/// </summary>
		static void n_SetBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beforeSend)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var beforeSend = (global::IO.Sentry.Core.SentryOptions.IBeforeSendCallback?) global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions.IBeforeSendCallback> (native_beforeSend, JniHandleOwnership.DoNotTransfer);
			__this.BeforeSend = beforeSend!;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getBeforeSend' and count(parameter)=0]"
		public virtual unsafe global::IO.Sentry.Core.SentryOptions.IBeforeSendCallback BeforeSend {
			// BeforeSend maps onto Java getBeforeSend and setBeforeSend. Values cross as object
			// handles, and null maps to a Java null in both directions.
			[Register ("getBeforeSend", "()Lio/sentry/core/SentryOptions$BeforeSendCallback;", "GetGetBeforeSendHandler")]
			get {
				const string __id = "getBeforeSend.()Lio/sentry/core/SentryOptions$BeforeSendCallback;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned local reference is handed over and converted to the callback
					// interface, or null.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions.IBeforeSendCallback> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setBeforeSend", "(Lio/sentry/core/SentryOptions$BeforeSendCallback;)V", "GetSetBeforeSend_Lio_sentry_core_SentryOptions_BeforeSendCallback_Handler")]
			set {
				const string __id = "setBeforeSend.(Lio/sentry/core/SentryOptions$BeforeSendCallback;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Assigning null passes IntPtr.Zero as the only argument of setBeforeSend. A
					// non-null value must be a Java.Lang.Object for the cast.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Holds the callback alive across the JNI call so its Java reference stays
					// valid until setBeforeSend returns.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getCacheDirPath answered by a managed override.
		/// </summary>
		static Delegate? cb_getCacheDirPath;
#pragma warning disable 0169
		static Delegate GetGetCacheDirPathHandler ()
		{
			if (cb_getCacheDirPath == null)
				cb_getCacheDirPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCacheDirPath);
			return cb_getCacheDirPath;
		}

		/// <summary>
		/// Java-to-managed getCacheDirPath. The managed string becomes a Java string.
		/// </summary>
		static IntPtr n_GetCacheDirPath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString builds a new Java string from the managed value and returns a local
			// reference, which becomes the JNI return value.
			return JNIEnv.NewString (__this.CacheDirPath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setCacheDirPath answered by a managed override.
		/// </summary>
		static Delegate? cb_setCacheDirPath_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCacheDirPath_Ljava_lang_String_Handler ()
		{
			if (cb_setCacheDirPath_Ljava_lang_String_ == null)
				cb_setCacheDirPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCacheDirPath_Ljava_lang_String_);
			return cb_setCacheDirPath_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed setCacheDirPath. The incoming Java string is converted before the
		/// managed property is assigned.
		/// </summary>
		static void n_SetCacheDirPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cacheDirPath)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString with DoNotTransfer copies the text into a managed string and leaves the
			// caller's reference untouched.
			var cacheDirPath = JNIEnv.GetString (native_cacheDirPath, JniHandleOwnership.DoNotTransfer);
			__this.CacheDirPath = cacheDirPath;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getCacheDirPath' and count(parameter)=0]"
		public virtual unsafe string? CacheDirPath {
			// String property over getCacheDirPath and setCacheDirPath. Text is converted between
			// Java and managed strings on every access.
			[Register ("getCacheDirPath", "()Ljava/lang/String;", "GetGetCacheDirPathHandler")]
			get {
				const string __id = "getCacheDirPath.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the returned Java string into a managed one and, under
					// TransferLocalRef, releases the local reference. A Java null gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter converts value into a Java string first, because JNI takes only
			// references, not managed strings.
			[Register ("setCacheDirPath", "(Ljava/lang/String;)V", "GetSetCacheDirPath_Ljava_lang_String_Handler")]
			set {
				// The Java string is created before the try block, so the finally block only
				// deletes a reference that was actually made.
				IntPtr native_cacheDirPath = JNIEnv.NewString (value);
				try {
					const string __id = "setCacheDirPath.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The temporary Java string is the only argument of setCacheDirPath.
					__args [0] = new JniArgumentValue (native_cacheDirPath);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deletes the temporary Java string even when setCacheDirPath throws, so
					// repeated assignments do not pile up local references.
					JNIEnv.DeleteLocalRef (native_cacheDirPath);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getCacheDirSize answered by a managed override.
		/// </summary>
		static Delegate? cb_getCacheDirSize;
#pragma warning disable 0169
		static Delegate GetGetCacheDirSizeHandler ()
		{
			if (cb_getCacheDirSize == null)
				cb_getCacheDirSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCacheDirSize);
			return cb_getCacheDirSize;
		}

		/// <summary>
		/// Returns the managed int directly. Primitives cross JNI by value, with no reference to
		/// create or release.
		/// </summary>
		static int n_GetCacheDirSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CacheDirSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setCacheDirSize answered by a managed override.
		/// </summary>
		static Delegate? cb_setCacheDirSize_I;
#pragma warning disable 0169
		static Delegate GetSetCacheDirSize_IHandler ()
		{
			if (cb_setCacheDirSize_I == null)
				cb_setCacheDirSize_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCacheDirSize_I);
			return cb_setCacheDirSize_I;
		}

		/// <summary>
		/// Java-to-managed setCacheDirSize. The int arrives by value and is assigned through the
		/// virtual property.
		/// </summary>
		static void n_SetCacheDirSize_I (IntPtr jnienv, IntPtr native__this, int cacheDirSize)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CacheDirSize = cacheDirSize;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getCacheDirSize' and count(parameter)=0]"
		public virtual unsafe int CacheDirSize {
			[Register ("getCacheDirSize", "()I", "GetGetCacheDirSizeHandler")]
			get {
				const string __id = "getCacheDirSize.()I";
				try {
					// InvokeVirtualInt32Method returns the value itself, so nothing needs
					// releasing and the empty finally blocks have no work.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// The setter passes the int as-is to setCacheDirSize(I)V.
			[Register ("setCacheDirSize", "(I)V", "GetSetCacheDirSize_IHandler")]
			set {
				const string __id = "setCacheDirSize.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// The Java boolean getter is named isDebug, so the delegate and handler follow that name
		/// while the C# property is Debug.
		/// </summary>
		static Delegate? cb_isDebug;
#pragma warning disable 0169
		static Delegate GetIsDebugHandler ()
		{
			if (cb_isDebug == null)
				cb_isDebug = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDebug);
			return cb_isDebug;
		}

		/// <summary>
		/// Java-to-managed isDebug. The managed bool returns through the _JniMarshal_PP_Z delegate
		/// type, where Z stands for a JNI boolean.
		/// </summary>
		static bool n_IsDebug (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Debug;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setDebug answered by a managed override.
		/// </summary>
		static Delegate? cb_setDebug_Z;
#pragma warning disable 0169
		static Delegate GetSetDebug_ZHandler ()
		{
			if (cb_setDebug_Z == null)
				cb_setDebug_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetDebug_Z);
			return cb_setDebug_Z;
		}

		/// <summary>
		/// Java-to-managed setDebug. The boolean arrives by value and is assigned through the
		/// virtual Debug property.
		/// </summary>
		static void n_SetDebug_Z (IntPtr jnienv, IntPtr native__this, bool debug)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Debug = debug;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='isDebug' and count(parameter)=0]"
		public virtual unsafe bool Debug {
			// Z in these signatures is the JNI code for boolean. The Java getter is isDebug and
			// the setter is setDebug.
			[Register ("isDebug", "()Z", "GetIsDebugHandler")]
			get {
				const string __id = "isDebug.()Z";
				try {
					// InvokeVirtualBooleanMethod returns a C# bool directly.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setDebug", "(Z)V", "GetSetDebug_ZHandler")]
			set {
				const string __id = "setDebug.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// true or false is passed as the single Z argument of setDebug.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getDiagnosticLevel answered by a managed override.
		/// </summary>
		static Delegate? cb_getDiagnosticLevel;
#pragma warning disable 0169
		static Delegate GetGetDiagnosticLevelHandler ()
		{
			if (cb_getDiagnosticLevel == null)
				cb_getDiagnosticLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDiagnosticLevel);
			return cb_getDiagnosticLevel;
		}

		/// <summary>
		/// Java-to-managed getDiagnosticLevel. SentryLevel is a Java object, so the value goes back
		/// as a reference, not a primitive.
		/// </summary>
		static IntPtr n_GetDiagnosticLevel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DiagnosticLevel);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setDiagnosticLevel answered by a managed override.
		/// </summary>
		static Delegate? cb_setDiagnosticLevel_Lio_sentry_core_SentryLevel_;
#pragma warning disable 0169
		static Delegate GetSetDiagnosticLevel_Lio_sentry_core_SentryLevel_Handler ()
		{
			if (cb_setDiagnosticLevel_Lio_sentry_core_SentryLevel_ == null)
				cb_setDiagnosticLevel_Lio_sentry_core_SentryLevel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDiagnosticLevel_Lio_sentry_core_SentryLevel_);
			return cb_setDiagnosticLevel_Lio_sentry_core_SentryLevel_;
		}

		/// <summary>
		/// Java-to-managed setDiagnosticLevel. The incoming SentryLevel handle is turned into a
		/// managed SentryLevel before assignment.
		/// </summary>
		static void n_SetDiagnosticLevel_Lio_sentry_core_SentryLevel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_diagnosticLevel)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer because the reference belongs to the Java caller. An existing managed
			// wrapper is reused, otherwise one is created. A zero handle gives null.
			var diagnosticLevel = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryLevel> (native_diagnosticLevel, JniHandleOwnership.DoNotTransfer);
			__this.DiagnosticLevel = diagnosticLevel;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getDiagnosticLevel' and count(parameter)=0]"
		public virtual unsafe global::IO.Sentry.Core.SentryLevel? DiagnosticLevel {
			// Nullable property over getDiagnosticLevel and setDiagnosticLevel. The value is a
			// Java SentryLevel object.
			[Register ("getDiagnosticLevel", "()Lio/sentry/core/SentryLevel;", "GetGetDiagnosticLevelHandler")]
			get {
				const string __id = "getDiagnosticLevel.()Lio/sentry/core/SentryLevel;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the returned local reference to a managed SentryLevel and takes it
					// over. A Java null yields null.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDiagnosticLevel", "(Lio/sentry/core/SentryLevel;)V", "GetSetDiagnosticLevel_Lio_sentry_core_SentryLevel_Handler")]
			set {
				const string __id = "setDiagnosticLevel.(Lio/sentry/core/SentryLevel;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null level becomes a zero handle, i.e. a Java null argument.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the SentryLevel wrapper alive until setDiagnosticLevel has returned.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getDsn answered by a managed override.
		/// </summary>
		static Delegate? cb_getDsn;
#pragma warning disable 0169
		static Delegate GetGetDsnHandler ()
		{
			if (cb_getDsn == null)
				cb_getDsn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDsn);
			return cb_getDsn;
		}

		/// <summary>
		/// Java-to-managed getDsn. The managed string is turned into a new Java string for the
		/// caller.
		/// </summary>
		static IntPtr n_GetDsn (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Dsn);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setDsn answered by a managed override.
		/// </summary>
		static Delegate? cb_setDsn_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDsn_Ljava_lang_String_Handler ()
		{
			if (cb_setDsn_Ljava_lang_String_ == null)
				cb_setDsn_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDsn_Ljava_lang_String_);
			return cb_setDsn_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed setDsn. The Java string argument is copied into a managed string, then
		/// assigned through the virtual Dsn property.
		/// </summary>
		static void n_SetDsn_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dsn)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var dsn = JNIEnv.GetString (native_dsn, JniHandleOwnership.DoNotTransfer);
			__this.Dsn = dsn;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getDsn' and count(parameter)=0]"
		public virtual unsafe string? Dsn {
			// String property over getDsn and setDsn. Each read and write converts between managed
			// and Java strings.
			[Register ("getDsn", "()Ljava/lang/String;", "GetGetDsnHandler")]
			get {
				const string __id = "getDsn.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the Java string and releases the returned local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Setting Dsn works like this: NewString creates one Java string, setDsn receives it
			// as its only argument, and the finally block deletes that local reference.
			[Register ("setDsn", "(Ljava/lang/String;)V", "GetSetDsn_Ljava_lang_String_Handler")]
			set {
				IntPtr native_dsn = JNIEnv.NewString (value);
				try {
					const string __id = "setDsn.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_dsn);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs whether or not setDsn throws, so the temporary Java string never
					// outlives the assignment.
					JNIEnv.DeleteLocalRef (native_dsn);
				}
			}
		}

		/// <summary>
		/// Java names this boolean getter isEnableNdk. The delegate is created once and cached.
		/// </summary>
		static Delegate? cb_isEnableNdk;
#pragma warning disable 0169
		static Delegate GetIsEnableNdkHandler ()
		{
			if (cb_isEnableNdk == null)
				cb_isEnableNdk = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnableNdk);
			return cb_isEnableNdk;
		}

		/// <summary>
		/// Java-to-managed isEnableNdk. It returns the managed override's bool by value.
		/// </summary>
		static bool n_IsEnableNdk (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.EnableNdk;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setEnableNdk answered by a managed override.
		/// </summary>
		static Delegate? cb_setEnableNdk_Z;
#pragma warning disable 0169
		static Delegate GetSetEnableNdk_ZHandler ()
		{
			if (cb_setEnableNdk_Z == null)
				cb_setEnableNdk_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEnableNdk_Z);
			return cb_setEnableNdk_Z;
		}

		/// <summary>
		/// Java-to-managed setEnableNdk. The boolean is assigned through the virtual EnableNdk
		/// property.
		/// </summary>
		static void n_SetEnableNdk_Z (IntPtr jnienv, IntPtr native__this, bool enableNdk)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableNdk = enableNdk;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='isEnableNdk' and count(parameter)=0]"
		public virtual unsafe bool EnableNdk {
			// Boolean property over isEnableNdk and setEnableNdk. No references are involved, so
			// neither accessor needs cleanup.
			[Register ("isEnableNdk", "()Z", "GetIsEnableNdkHandler")]
			get {
				const string __id = "isEnableNdk.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setEnableNdk", "(Z)V", "GetSetEnableNdk_ZHandler")]
			set {
				const string __id = "setEnableNdk.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the bool as the single Z argument of setEnableNdk.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getEnvironment answered by a managed override.
		/// </summary>
		static Delegate? cb_getEnvironment;
#pragma warning disable 0169
		static Delegate GetGetEnvironmentHandler ()
		{
			if (cb_getEnvironment == null)
				cb_getEnvironment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEnvironment);
			return cb_getEnvironment;
		}

		/// <summary>
		/// Java-to-managed getEnvironment. The managed string becomes a new Java string, returned
		/// as a local reference.
		/// </summary>
		static IntPtr n_GetEnvironment (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Environment);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setEnvironment answered by a managed override.
		/// </summary>
		static Delegate? cb_setEnvironment_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetEnvironment_Ljava_lang_String_Handler ()
		{
			if (cb_setEnvironment_Ljava_lang_String_ == null)
				cb_setEnvironment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetEnvironment_Ljava_lang_String_);
			return cb_setEnvironment_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed setEnvironment. The Java string is copied into a managed string before
		/// assignment.
		/// </summary>
		static void n_SetEnvironment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_environment)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var environment = JNIEnv.GetString (native_environment, JniHandleOwnership.DoNotTransfer);
			__this.Environment = environment;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getEnvironment' and count(parameter)=0]"
		public virtual unsafe string? Environment {
			// String property over getEnvironment and setEnvironment. Values are converted between
			// managed and Java strings each time.
			[Register ("getEnvironment", "()Ljava/lang/String;", "GetGetEnvironmentHandler")]
			get {
				const string __id = "getEnvironment.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setEnvironment", "(Ljava/lang/String;)V", "GetSetEnvironment_Ljava_lang_String_Handler")]
			set {
				// Creates the temporary Java string before the try block, so the finally block
				// only deletes a reference that exists.
				IntPtr native_environment = JNIEnv.NewString (value);
				try {
					const string __id = "setEnvironment.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_environment);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Frees the temporary Java string even if setEnvironment throws.
					JNIEnv.DeleteLocalRef (native_environment);
				}
			}
		}

		/// <summary>
		/// Only a getter path exists for event processors. Processors are added through
		/// AddEventProcessor, not by assigning a list.
		/// </summary>
		static Delegate? cb_getEventProcessors;
#pragma warning disable 0169
		static Delegate GetGetEventProcessorsHandler ()
		{
			if (cb_getEventProcessors == null)
				cb_getEventProcessors = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventProcessors);
			return cb_getEventProcessors;
		}

		/// <summary>
		/// Java-to-managed getEventProcessors. It turns the managed override's list into a Java
		/// list reference.
		/// </summary>
		static IntPtr n_GetEventProcessors (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JavaList<IEventProcessor>.ToLocalJniHandle produces a local reference to a
			// java.util.List for the Java caller.
			return global::Android.Runtime.JavaList<global::IO.Sentry.Core.IEventProcessor>.ToLocalJniHandle (__this.EventProcessors);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getEventProcessors' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Sentry.Core.IEventProcessor> EventProcessors {
			// Read-only property over getEventProcessors, whose JNI signature returns a raw
			// java.util.List.
			[Register ("getEventProcessors", "()Ljava/util/List;", "GetGetEventProcessorsHandler")]
			get {
				const string __id = "getEventProcessors.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle takes over the local reference and presents the Java list as
					// IList<IEventProcessor>.
					return global::Android.Runtime.JavaList<global::IO.Sentry.Core.IEventProcessor>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getInAppExcludes answered by a managed override.
		/// </summary>
		static Delegate? cb_getInAppExcludes;
#pragma warning disable 0169
		static Delegate GetGetInAppExcludesHandler ()
		{
			if (cb_getInAppExcludes == null)
				cb_getInAppExcludes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInAppExcludes);
			return cb_getInAppExcludes;
		}

		/// <summary>
		/// Java-to-managed getInAppExcludes. The managed string list goes back as a Java list
		/// reference.
		/// </summary>
		static IntPtr n_GetInAppExcludes (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.InAppExcludes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getInAppExcludes' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<string> InAppExcludes {
			// Read-only list of strings. Entries are added through AddInAppExclude, since there is
			// no setter.
			[Register ("getInAppExcludes", "()Ljava/util/List;", "GetGetInAppExcludesHandler")]
			get {
				const string __id = "getInAppExcludes.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Takes over the returned reference and exposes the java.util.List as
					// IList<string>.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getInAppIncludes answered by a managed override.
		/// </summary>
		static Delegate? cb_getInAppIncludes;
#pragma warning disable 0169
		static Delegate GetGetInAppIncludesHandler ()
		{
			if (cb_getInAppIncludes == null)
				cb_getInAppIncludes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInAppIncludes);
			return cb_getInAppIncludes;
		}

		/// <summary>
		/// Java-to-managed getInAppIncludes. The list is converted back into a Java list reference.
		/// </summary>
		static IntPtr n_GetInAppIncludes (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.InAppIncludes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getInAppIncludes' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<string> InAppIncludes {
			// Read-only list of strings. Entries are added through AddInAppInclude.
			[Register ("getInAppIncludes", "()Ljava/util/List;", "GetGetInAppIncludesHandler")]
			get {
				const string __id = "getInAppIncludes.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Takes over the local reference and presents the Java list as IList<string>.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getIntegrations answered by a managed override.
		/// </summary>
		static Delegate? cb_getIntegrations;
#pragma warning disable 0169
		static Delegate GetGetIntegrationsHandler ()
		{
			if (cb_getIntegrations == null)
				cb_getIntegrations = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIntegrations);
			return cb_getIntegrations;
		}

		/// <summary>
		/// Java-to-managed getIntegrations. The managed list of IIntegration becomes a Java list
		/// reference.
		/// </summary>
		static IntPtr n_GetIntegrations (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::IO.Sentry.Core.IIntegration>.ToLocalJniHandle (__this.Integrations);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getIntegrations' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::IO.Sentry.Core.IIntegration> Integrations {
			// Read-only list of integrations. New ones go through AddIntegration.
			[Register ("getIntegrations", "()Ljava/util/List;", "GetGetIntegrationsHandler")]
			get {
				const string __id = "getIntegrations.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Presents the returned java.util.List as IList<IIntegration> and takes over
					// its local reference.
					return global::Android.Runtime.JavaList<global::IO.Sentry.Core.IIntegration>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getLogger answered by a managed override.
		/// </summary>
		static Delegate? cb_getLogger;
#pragma warning disable 0169
		static Delegate GetGetLoggerHandler ()
		{
			if (cb_getLogger == null)
				cb_getLogger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLogger);
			return cb_getLogger;
		}

		/// <summary>
		/// Java-to-managed getLogger. The managed logger goes back as a new local reference, or
		/// zero for null.
		/// </summary>
		static IntPtr n_GetLogger (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Logger);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setLogger answered by a managed override.
		/// </summary>
		static Delegate? cb_setLogger_Lio_sentry_core_ILogger_;
#pragma warning disable 0169
		static Delegate GetSetLogger_Lio_sentry_core_ILogger_Handler ()
		{
			if (cb_setLogger_Lio_sentry_core_ILogger_ == null)
				cb_setLogger_Lio_sentry_core_ILogger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLogger_Lio_sentry_core_ILogger_);
			return cb_setLogger_Lio_sentry_core_ILogger_;
		}

		/// <summary>
		/// Java-to-managed setLogger. It converts the incoming ILogger handle and assigns it
		/// through the virtual Logger property.
		/// </summary>
		static void n_SetLogger_Lio_sentry_core_ILogger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_logger)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Finds the managed peer of the Java logger, or a wrapper for it. A zero handle gives
			// null.
			var logger = (global::IO.Sentry.Core.ILogger?) global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.ILogger> (native_logger, JniHandleOwnership.DoNotTransfer);
			__this.Logger = logger;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getLogger' and count(parameter)=0]"
		public virtual unsafe global::IO.Sentry.Core.ILogger? Logger {
			// Nullable property over getLogger and setLogger. The value crosses as a Java object
			// reference.
			[Register ("getLogger", "()Lio/sentry/core/ILogger;", "GetGetLoggerHandler")]
			get {
				const string __id = "getLogger.()Lio/sentry/core/ILogger;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.ILogger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLogger", "(Lio/sentry/core/ILogger;)V", "GetSetLogger_Lio_sentry_core_ILogger_Handler")]
			set {
				const string __id = "setLogger.(Lio/sentry/core/ILogger;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// null becomes a zero handle. Any other logger must be a Java.Lang.Object for
					// the cast to succeed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the logger wrapper reachable until setLogger has returned.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getMaxBreadcrumbs answered by a managed override.
		/// </summary>
		static Delegate? cb_getMaxBreadcrumbs;
#pragma warning disable 0169
		static Delegate GetGetMaxBreadcrumbsHandler ()
		{
			if (cb_getMaxBreadcrumbs == null)
				cb_getMaxBreadcrumbs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMaxBreadcrumbs);
			return cb_getMaxBreadcrumbs;
		}

		/// <summary>
		/// Java-to-managed getMaxBreadcrumbs. The int is returned by value.
		/// </summary>
		static int n_GetMaxBreadcrumbs (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MaxBreadcrumbs;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setMaxBreadcrumbs answered by a managed override.
		/// </summary>
		static Delegate? cb_setMaxBreadcrumbs_I;
#pragma warning disable 0169
		static Delegate GetSetMaxBreadcrumbs_IHandler ()
		{
			if (cb_setMaxBreadcrumbs_I == null)
				cb_setMaxBreadcrumbs_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMaxBreadcrumbs_I);
			return cb_setMaxBreadcrumbs_I;
		}

		/// <summary>
		/// Java-to-managed setMaxBreadcrumbs. The int is assigned through the virtual
		/// MaxBreadcrumbs property.
		/// </summary>
		static void n_SetMaxBreadcrumbs_I (IntPtr jnienv, IntPtr native__this, int maxBreadcrumbs)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.MaxBreadcrumbs = maxBreadcrumbs;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getMaxBreadcrumbs' and count(parameter)=0]"
		public virtual unsafe int MaxBreadcrumbs {
			[Register ("getMaxBreadcrumbs", "()I", "GetGetMaxBreadcrumbsHandler")]
			get {
				const string __id = "getMaxBreadcrumbs.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setMaxBreadcrumbs", "(I)V", "GetSetMaxBreadcrumbs_IHandler")]
			set {
				const string __id = "setMaxBreadcrumbs.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, MaxBreadcrumbs = 50 places 50 in the argument slot, and
					// setMaxBreadcrumbs(I)V receives 50.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getOutboxPath answered by a managed override. The Java side
		/// has no setter.
		/// </summary>
		static Delegate? cb_getOutboxPath;
#pragma warning disable 0169
		static Delegate GetGetOutboxPathHandler ()
		{
			if (cb_getOutboxPath == null)
				cb_getOutboxPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOutboxPath);
			return cb_getOutboxPath;
		}

		/// <summary>
		/// Java-to-managed getOutboxPath. It returns a new Java string built from the managed
		/// value.
		/// </summary>
		static IntPtr n_GetOutboxPath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.OutboxPath);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getOutboxPath' and count(parameter)=0]"
		public virtual unsafe string? OutboxPath {
			// Read-only string property over getOutboxPath. There is no setter on either side.
			[Register ("getOutboxPath", "()Ljava/lang/String;", "GetGetOutboxPathHandler")]
			get {
				const string __id = "getOutboxPath.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the returned Java string and releases its local reference. A Java
					// null gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getProxy answered by a managed override.
		/// </summary>
		static Delegate? cb_getProxy;
#pragma warning disable 0169
		static Delegate GetGetProxyHandler ()
		{
			if (cb_getProxy == null)
				cb_getProxy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProxy);
			return cb_getProxy;
		}

		static IntPtr n_GetProxy (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed override's java.net.Proxy as a new local reference, or zero for
			// null.
			return JNIEnv.ToLocalJniHandle (__this.Proxy);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setProxy answered by a managed override.
		/// </summary>
		static Delegate? cb_setProxy_Ljava_net_Proxy_;
#pragma warning disable 0169
		static Delegate GetSetProxy_Ljava_net_Proxy_Handler ()
		{
			if (cb_setProxy_Ljava_net_Proxy_ == null)
				cb_setProxy_Ljava_net_Proxy_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetProxy_Ljava_net_Proxy_);
			return cb_setProxy_Ljava_net_Proxy_;
		}

		/// <summary>
		/// Java-to-managed setProxy. It converts the incoming java.net.Proxy handle and assigns it
		/// through the virtual property.
		/// </summary>
		static void n_SetProxy_Ljava_net_Proxy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_proxy)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer because the reference belongs to the Java caller. A zero handle gives
			// null.
			var proxy = global::Java.Lang.Object.GetObject<global::Java.Net.Proxy> (native_proxy, JniHandleOwnership.DoNotTransfer);
			__this.Proxy = proxy;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getProxy' and count(parameter)=0]"
		public virtual unsafe global::Java.Net.Proxy? Proxy {
			// Nullable property over getProxy and setProxy, typed as the bound java.net.Proxy
			// class.
			[Register ("getProxy", "()Ljava/net/Proxy;", "GetGetProxyHandler")]
			get {
				const string __id = "getProxy.()Ljava/net/Proxy;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.Proxy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setProxy", "(Ljava/net/Proxy;)V", "GetSetProxy_Ljava_net_Proxy_Handler")]
			set {
				const string __id = "setProxy.(Ljava/net/Proxy;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Sends the proxy's handle, or a zero handle for null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the proxy wrapper reachable until setProxy has returned.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getRelease answered by a managed override.
		/// </summary>
		static Delegate? cb_getRelease;
#pragma warning disable 0169
		static Delegate GetGetReleaseHandler ()
		{
			if (cb_getRelease == null)
				cb_getRelease = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRelease);
			return cb_getRelease;
		}

		static IntPtr n_GetRelease (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a new Java string from the managed Release value for the Java caller.
			return JNIEnv.NewString (__this.Release);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setRelease answered by a managed override.
		/// </summary>
		static Delegate? cb_setRelease_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetRelease_Ljava_lang_String_Handler ()
		{
			if (cb_setRelease_Ljava_lang_String_ == null)
				cb_setRelease_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRelease_Ljava_lang_String_);
			return cb_setRelease_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed setRelease. The Java string is copied into a managed string and
		/// assigned.
		/// </summary>
		static void n_SetRelease_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_release)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var release = JNIEnv.GetString (native_release, JniHandleOwnership.DoNotTransfer);
			__this.Release = release;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getRelease' and count(parameter)=0]"
		public virtual unsafe string? Release {
			// String property over getRelease and setRelease, converted on each access.
			[Register ("getRelease", "()Ljava/lang/String;", "GetGetReleaseHandler")]
			get {
				const string __id = "getRelease.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setRelease", "(Ljava/lang/String;)V", "GetSetRelease_Ljava_lang_String_Handler")]
			set {
				// The temporary Java string is created ahead of the try block and deleted in its
				// finally block.
				IntPtr native_release = JNIEnv.NewString (value);
				try {
					const string __id = "setRelease.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_release);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_release);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getSampleRate answered by a managed override.
		/// </summary>
		static Delegate? cb_getSampleRate;
#pragma warning disable 0169
		static Delegate GetGetSampleRateHandler ()
		{
			if (cb_getSampleRate == null)
				cb_getSampleRate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSampleRate);
			return cb_getSampleRate;
		}

		static IntPtr n_GetSampleRate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The rate is a boxed java.lang.Double, so it goes back as an object reference, or
			// zero for null, not as a primitive double.
			return JNIEnv.ToLocalJniHandle (__this.SampleRate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setSampleRate answered by a managed override.
		/// </summary>
		static Delegate? cb_setSampleRate_Ljava_lang_Double_;
#pragma warning disable 0169
		static Delegate GetSetSampleRate_Ljava_lang_Double_Handler ()
		{
			if (cb_setSampleRate_Ljava_lang_Double_ == null)
				cb_setSampleRate_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSampleRate_Ljava_lang_Double_);
			return cb_setSampleRate_Ljava_lang_Double_;
		}

		/// <summary>
		/// Java-to-managed setSampleRate. The incoming Double handle becomes a managed
		/// Java.Lang.Double, or null.
		/// </summary>
		static void n_SetSampleRate_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sampleRate)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var sampleRate = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_sampleRate, JniHandleOwnership.DoNotTransfer);
			__this.SampleRate = sampleRate;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getSampleRate' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Double? SampleRate {
			// Nullable Java.Lang.Double property. Unlike the int, long and bool settings, it can
			// hold null, and it crosses JNI as a reference.
			[Register ("getSampleRate", "()Ljava/lang/Double;", "GetGetSampleRateHandler")]
			get {
				const string __id = "getSampleRate.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the returned local reference to a managed Double and takes it over.
					// A Java null gives null.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSampleRate", "(Ljava/lang/Double;)V", "GetSetSampleRate_Ljava_lang_Double_Handler")]
			set {
				const string __id = "setSampleRate.(Ljava/lang/Double;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// null is sent as a zero handle. Otherwise the handle of the boxed Double is
					// passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the Double wrapper alive until setSampleRate has returned.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getSentryClientName answered by a managed override.
		/// </summary>
		static Delegate? cb_getSentryClientName;
#pragma warning disable 0169
		static Delegate GetGetSentryClientNameHandler ()
		{
			if (cb_getSentryClientName == null)
				cb_getSentryClientName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSentryClientName);
			return cb_getSentryClientName;
		}

		static IntPtr n_GetSentryClientName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds a new Java string from the managed value for the Java caller.
			return JNIEnv.NewString (__this.SentryClientName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setSentryClientName answered by a managed override.
		/// </summary>
		static Delegate? cb_setSentryClientName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSentryClientName_Ljava_lang_String_Handler ()
		{
			if (cb_setSentryClientName_Ljava_lang_String_ == null)
				cb_setSentryClientName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSentryClientName_Ljava_lang_String_);
			return cb_setSentryClientName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed setSentryClientName. It copies the Java string and assigns it through
		/// the virtual property.
		/// </summary>
		static void n_SetSentryClientName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sentryClientName)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var sentryClientName = JNIEnv.GetString (native_sentryClientName, JniHandleOwnership.DoNotTransfer);
			__this.SentryClientName = sentryClientName;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getSentryClientName' and count(parameter)=0]"
		public virtual unsafe string? SentryClientName {
			// String property over getSentryClientName and setSentryClientName.
			[Register ("getSentryClientName", "()Ljava/lang/String;", "GetGetSentryClientNameHandler")]
			get {
				const string __id = "getSentryClientName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSentryClientName", "(Ljava/lang/String;)V", "GetSetSentryClientName_Ljava_lang_String_Handler")]
			set {
				// Same temporary-string pattern as the other string setters: create it here, pass
				// it, delete it in finally.
				IntPtr native_sentryClientName = JNIEnv.NewString (value);
				try {
					const string __id = "setSentryClientName.(Ljava/lang/String;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_sentryClientName);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_sentryClientName);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getSerializer answered by a managed override.
		/// </summary>
		static Delegate? cb_getSerializer;
#pragma warning disable 0169
		static Delegate GetGetSerializerHandler ()
		{
			if (cb_getSerializer == null)
				cb_getSerializer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerializer);
			return cb_getSerializer;
		}

		static IntPtr n_GetSerializer (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed serializer as a new local reference, or zero for null.
			return JNIEnv.ToLocalJniHandle (__this.Serializer);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setSerializer answered by a managed override.
		/// </summary>
		static Delegate? cb_setSerializer_Lio_sentry_core_ISerializer_;
#pragma warning disable 0169
		static Delegate GetSetSerializer_Lio_sentry_core_ISerializer_Handler ()
		{
			if (cb_setSerializer_Lio_sentry_core_ISerializer_ == null)
				cb_setSerializer_Lio_sentry_core_ISerializer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSerializer_Lio_sentry_core_ISerializer_);
			return cb_setSerializer_Lio_sentry_core_ISerializer_;
		}

		/// <summary>
		/// Java-to-managed setSerializer. The handle is converted to an ISerializer, a wrapper if
		/// needed, and assigned.
		/// </summary>
		static void n_SetSerializer_Lio_sentry_core_ISerializer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_serializer)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var serializer = (global::IO.Sentry.Core.ISerializer?) global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.ISerializer> (native_serializer, JniHandleOwnership.DoNotTransfer);
			__this.Serializer = serializer;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getSerializer' and count(parameter)=0]"
		public virtual unsafe global::IO.Sentry.Core.ISerializer? Serializer {
			// Nullable ISerializer property over getSerializer and setSerializer.
			[Register ("getSerializer", "()Lio/sentry/core/ISerializer;", "GetGetSerializerHandler")]
			get {
				const string __id = "getSerializer.()Lio/sentry/core/ISerializer;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.ISerializer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSerializer", "(Lio/sentry/core/ISerializer;)V", "GetSetSerializer_Lio_sentry_core_ISerializer_Handler")]
			set {
				const string __id = "setSerializer.(Lio/sentry/core/ISerializer;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// null becomes a zero handle. A non-null serializer must be a Java.Lang.Object
					// for the cast to succeed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the serializer reachable across the JNI call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getShutdownTimeout answered by a managed override.
		/// </summary>
		static Delegate? cb_getShutdownTimeout;
#pragma warning disable 0169
		static Delegate GetGetShutdownTimeoutHandler ()
		{
			if (cb_getShutdownTimeout == null)
				cb_getShutdownTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetShutdownTimeout);
			return cb_getShutdownTimeout;
		}

		/// <summary>
		/// Returns the managed long by value. J is the JNI code for a 64-bit long.
		/// </summary>
		static long n_GetShutdownTimeout (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShutdownTimeout;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for Java calls to setShutdownTimeout answered by a managed override.
		/// </summary>
		static Delegate? cb_setShutdownTimeout_J;
#pragma warning disable 0169
		static Delegate GetSetShutdownTimeout_JHandler ()
		{
			if (cb_setShutdownTimeout_J == null)
				cb_setShutdownTimeout_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetShutdownTimeout_J);
			return cb_setShutdownTimeout_J;
		}

		/// <summary>
		/// Java-to-managed setShutdownTimeout. The long parameter shutdownTimeoutMills is assigned
		/// through the virtual property.
		/// </summary>
		static void n_SetShutdownTimeout_J (IntPtr jnienv, IntPtr native__this, long shutdownTimeoutMills)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ShutdownTimeout = shutdownTimeoutMills;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='getShutdownTimeout' and count(parameter)=0]"
		public virtual unsafe long ShutdownTimeout {
			// Long property over getShutdownTimeout and setShutdownTimeout. The full 64-bit range
			// passes through unchanged.
			[Register ("getShutdownTimeout", "()J", "GetGetShutdownTimeoutHandler")]
			get {
				const string __id = "getShutdownTimeout.()J";
				try {
					// InvokeVirtualInt64Method returns the Java long directly.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setShutdownTimeout", "(J)V", "GetSetShutdownTimeout_JHandler")]
			set {
				const string __id = "setShutdownTimeout.(J)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The long goes into the single J argument slot of setShutdownTimeout.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to addEventProcessor answered by a managed override.
		/// </summary>
		static Delegate? cb_addEventProcessor_Lio_sentry_core_EventProcessor_;
#pragma warning disable 0169
		static Delegate GetAddEventProcessor_Lio_sentry_core_EventProcessor_Handler ()
		{
			if (cb_addEventProcessor_Lio_sentry_core_EventProcessor_ == null)
				cb_addEventProcessor_Lio_sentry_core_EventProcessor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddEventProcessor_Lio_sentry_core_EventProcessor_);
			return cb_addEventProcessor_Lio_sentry_core_EventProcessor_;
		}

		/// <summary>
		/// Java-to-managed addEventProcessor. It converts the processor handle and forwards it to
		/// the virtual AddEventProcessor.
		/// </summary>
		static void n_AddEventProcessor_Lio_sentry_core_EventProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventProcessor)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventProcessor = (global::IO.Sentry.Core.IEventProcessor?) global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.IEventProcessor> (native_eventProcessor, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a managed subclass's override runs.
			__this.AddEventProcessor (eventProcessor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='addEventProcessor' and count(parameter)=1 and parameter[1][@type='io.sentry.core.EventProcessor']]"
		[Register ("addEventProcessor", "(Lio/sentry/core/EventProcessor;)V", "GetAddEventProcessor_Lio_sentry_core_EventProcessor_Handler")]
		public virtual unsafe void AddEventProcessor (global::IO.Sentry.Core.IEventProcessor? eventProcessor)
		{
			// The id names addEventProcessor taking io.sentry.core.EventProcessor and returning
			// void.
			const string __id = "addEventProcessor.(Lio/sentry/core/EventProcessor;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null processor is passed as a zero handle. Otherwise the processor must be a
				// Java.Lang.Object for the cast.
				__args [0] = new JniArgumentValue ((eventProcessor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventProcessor).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the processor reachable until the Java call has returned.
				GC.KeepAlive (eventProcessor);
			}
		}

		/// <summary>
		/// Delegate for Java calls to addInAppExclude answered by a managed override.
		/// </summary>
		static Delegate? cb_addInAppExclude_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddInAppExclude_Ljava_lang_String_Handler ()
		{
			if (cb_addInAppExclude_Ljava_lang_String_ == null)
				cb_addInAppExclude_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddInAppExclude_Ljava_lang_String_);
			return cb_addInAppExclude_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed addInAppExclude. It copies the string argument and calls the virtual
		/// method.
		/// </summary>
		static void n_AddInAppExclude_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exclude)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var exclude = JNIEnv.GetString (native_exclude, JniHandleOwnership.DoNotTransfer);
			__this.AddInAppExclude (exclude);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='addInAppExclude' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addInAppExclude", "(Ljava/lang/String;)V", "GetAddInAppExclude_Ljava_lang_String_Handler")]
		public virtual unsafe void AddInAppExclude (string? exclude)
		{
			// Creates a Java string for the entry before the try block, so the finally block
			// always has a reference to delete.
			IntPtr native_exclude = JNIEnv.NewString (exclude);
			try {
				const string __id = "addInAppExclude.(Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_exclude);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary Java string even if addInAppExclude throws.
				JNIEnv.DeleteLocalRef (native_exclude);
			}
		}

		/// <summary>
		/// Delegate for Java calls to addInAppInclude answered by a managed override.
		/// </summary>
		static Delegate? cb_addInAppInclude_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddInAppInclude_Ljava_lang_String_Handler ()
		{
			if (cb_addInAppInclude_Ljava_lang_String_ == null)
				cb_addInAppInclude_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddInAppInclude_Ljava_lang_String_);
			return cb_addInAppInclude_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed addInAppInclude. It copies the string argument and forwards it to the
		/// virtual method.
		/// </summary>
		static void n_AddInAppInclude_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_include)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var include = JNIEnv.GetString (native_include, JniHandleOwnership.DoNotTransfer);
			__this.AddInAppInclude (include);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='addInAppInclude' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addInAppInclude", "(Ljava/lang/String;)V", "GetAddInAppInclude_Ljava_lang_String_Handler")]
		public virtual unsafe void AddInAppInclude (string? include)
		{
			// The string handling matches AddInAppExclude: convert to a Java string, pass it as
			// the only argument, delete it in finally.
			IntPtr native_include = JNIEnv.NewString (include);
			try {
				const string __id = "addInAppInclude.(Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_include);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_include);
			}
		}

		/// <summary>
		/// Delegate for Java calls to addIntegration answered by a managed override.
		/// </summary>
		static Delegate? cb_addIntegration_Lio_sentry_core_Integration_;
#pragma warning disable 0169
		static Delegate GetAddIntegration_Lio_sentry_core_Integration_Handler ()
		{
			if (cb_addIntegration_Lio_sentry_core_Integration_ == null)
				cb_addIntegration_Lio_sentry_core_Integration_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddIntegration_Lio_sentry_core_Integration_);
			return cb_addIntegration_Lio_sentry_core_Integration_;
		}

		/// <summary>
		/// Java-to-managed addIntegration. It converts the handle to an IIntegration, or a wrapper
		/// for it, and calls the virtual method.
		/// </summary>
		static void n_AddIntegration_Lio_sentry_core_Integration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_integration)
		{
			var __this = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var integration = (global::IO.Sentry.Core.IIntegration?) global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.IIntegration> (native_integration, JniHandleOwnership.DoNotTransfer);
			__this.AddIntegration (integration);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/method[@name='addIntegration' and count(parameter)=1 and parameter[1][@type='io.sentry.core.Integration']]"
		[Register ("addIntegration", "(Lio/sentry/core/Integration;)V", "GetAddIntegration_Lio_sentry_core_Integration_Handler")]
		public virtual unsafe void AddIntegration (global::IO.Sentry.Core.IIntegration? integration)
		{
			const string __id = "addIntegration.(Lio/sentry/core/Integration;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null integration is a zero handle. A non-null one must be a Java.Lang.Object
				// for the cast.
				__args [0] = new JniArgumentValue ((integration == null) ? IntPtr.Zero : ((global::Java.Lang.Object) integration).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the integration reachable until addIntegration has returned.
				GC.KeepAlive (integration);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/interface[@name='SentryOptions.BeforeBreadcrumbCallback']"
		[Register ("io/sentry/core/SentryOptions$BeforeBreadcrumbCallback", "", "IO.Sentry.Core.SentryOptions/IBeforeBreadcrumbCallbackInvoker")]
		public interface IBeforeBreadcrumbCallback : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/interface[@name='SentryOptions.BeforeBreadcrumbCallback']/method[@name='execute' and count(parameter)=2 and parameter[1][@type='io.sentry.core.Breadcrumb'] and parameter[2][@type='java.lang.Object']]"
			[Register ("execute", "(Lio/sentry/core/Breadcrumb;Ljava/lang/Object;)Lio/sentry/core/Breadcrumb;", "GetExecute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_Handler:IO.Sentry.Core.SentryOptions/IBeforeBreadcrumbCallbackInvoker, Sentry.Xamarin.Android")]
			global::IO.Sentry.Core.Breadcrumb? Execute (global::IO.Sentry.Core.Breadcrumb? p0, global::Java.Lang.Object? p1);

		}

		/// <summary>
		/// Managed wrapper for a Java object that implements BeforeBreadcrumbCallback but has no
		/// managed peer. The interface's Register attribute names this type, so the runtime builds
		/// one when such an object crosses into .NET.
		/// </summary>
		[global::Android.Runtime.Register ("io/sentry/core/SentryOptions$BeforeBreadcrumbCallback", DoNotGenerateAcw=true)]
		internal class IBeforeBreadcrumbCallbackInvoker : global::Java.Lang.Object, IBeforeBreadcrumbCallback {

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, used to look up
			/// execute. This instance owns it and frees it in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The interface class itself, taken from this class's own _members table. Validate
			/// uses it for the instance-of check.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Gives the base type this class's own peer table, not the outer SentryOptions
				// table.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the wrapped object's concrete class, not the interface class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type tied to this invoker's peer table.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Hides the inherited GetObject so the result is typed as the callback interface. It
			/// finds or creates the managed object for handle according to transfer.
			/// </summary>
			public static new IBeforeBreadcrumbCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IBeforeBreadcrumbCallback> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException, naming the actual Java class, when the object does not
			/// implement BeforeBreadcrumbCallback. Otherwise it returns the handle unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.sentry.core.SentryOptions.BeforeBreadcrumbCallback"));
				return handle;
			}

			/// <summary>
			/// Frees the class global reference, then zeroes it so a second Dispose cannot delete
			/// it twice, and finally lets the base release the object itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs as the argument to the base constructor, so the type check happens
			/// before the wrapper takes over the reference.
			/// </summary>
			public IBeforeBreadcrumbCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// pizza is a local reference to the object's class. It is turned into a global
				// reference so class_ref outlives the current JNI frame, and then the local one is
				// deleted.
				var pizza = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (pizza);
				JNIEnv.DeleteLocalRef (pizza);
			}

			/// <summary>
			/// Delegate for Java calls to execute on a managed class that implements
			/// IBeforeBreadcrumbCallback.
			/// </summary>
			static Delegate? cb_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on the interface's Execute. It builds the delegate
			/// once and returns the cached one afterwards.
			/// </summary>
			static Delegate GetExecute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_Handler ()
			{
				if (cb_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_ == null)
					cb_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_);
				return cb_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-managed execute. The managed implementation's returned breadcrumb goes back
			/// as a new local reference, or zero for null.
			/// </summary>
			static IntPtr n_Execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Finds the managed object behind native__this without taking over the caller's
				// reference.
				IBeforeBreadcrumbCallback __this = global::Java.Lang.Object.GetObject<IBeforeBreadcrumbCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::IO.Sentry.Core.Breadcrumb? p0 = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Breadcrumb> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The second argument is any Java object, converted to a general Java.Lang.Object
				// wrapper or null.
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
				// Calls the managed Execute and converts its result in one step.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method id for execute, resolved lazily against class_ref on the first call and
			/// reused by later calls on this instance.
			/// </summary>
			IntPtr id_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_;
			public unsafe global::IO.Sentry.Core.Breadcrumb? Execute (global::IO.Sentry.Core.Breadcrumb? p0, global::Java.Lang.Object? p1)
			{
				// A zero id means execute has not been looked up yet. The lookup uses the concrete
				// class, not the interface.
				if (id_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_ == IntPtr.Zero)
					id_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "execute", "(Lio/sentry/core/Breadcrumb;Ljava/lang/Object;)Lio/sentry/core/Breadcrumb;");
				// Two JValue slots hold the breadcrumb and the extra object. A null argument
				// becomes a Java null.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Calls execute on the wrapped Java object and gets back a local reference to the
				// returned breadcrumb.
				var __rm = JNIEnv.CallObjectMethod  (Handle, id_execute_Lio_sentry_core_Breadcrumb_Ljava_lang_Object_, __args);
				// Takes over that local reference. A Java null gives a null breadcrumb.
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Breadcrumb> (__rm, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Peer table for the interface class. As a static readonly field it is set up before
			/// any member of this class reads it, even though it is declared last.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/SentryOptions$BeforeBreadcrumbCallback", typeof (IBeforeBreadcrumbCallbackInvoker));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/interface[@name='SentryOptions.BeforeSendCallback']"
		[Register ("io/sentry/core/SentryOptions$BeforeSendCallback", "", "IO.Sentry.Core.SentryOptions/IBeforeSendCallbackInvoker")]
		public interface IBeforeSendCallback : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core']/class[@name='SentryOptions']/interface[@name='SentryOptions.BeforeSendCallback']/method[@name='execute' and count(parameter)=2 and parameter[1][@type='io.sentry.core.SentryEvent'] and parameter[2][@type='java.lang.Object']]"
			[Register ("execute", "(Lio/sentry/core/SentryEvent;Ljava/lang/Object;)Lio/sentry/core/SentryEvent;", "GetExecute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_Handler:IO.Sentry.Core.SentryOptions/IBeforeSendCallbackInvoker, Sentry.Xamarin.Android")]
			global::IO.Sentry.Core.SentryEvent? Execute (global::IO.Sentry.Core.SentryEvent? p0, global::Java.Lang.Object? p1);

		}

		/// <summary>
		/// Managed wrapper for a Java object that implements BeforeSendCallback without a managed
		/// peer. The runtime creates it through the name in the interface's Register attribute.
		/// </summary>
		[global::Android.Runtime.Register ("io/sentry/core/SentryOptions$BeforeSendCallback", DoNotGenerateAcw=true)]
		internal class IBeforeSendCallbackInvoker : global::Java.Lang.Object, IBeforeSendCallback {

			/// <summary>
			/// Global reference to the wrapped object's concrete class. It is created in the
			/// constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The BeforeSendCallback interface class, used by Validate to check incoming handles.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns this invoker's own peer table to the base type.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the concrete class held in class_ref.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Typed lookup that returns the managed IBeforeSendCallback for a handle, or null for
			/// a zero handle.
			/// </summary>
			public static new IBeforeSendCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IBeforeSendCallback> (handle, transfer);
			}

			/// <summary>
			/// Rejects, with InvalidCastException, a Java object that does not implement
			/// BeforeSendCallback, before any wrapper is built for it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.sentry.core.SentryOptions.BeforeSendCallback"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference at most once, because the field is zeroed
			/// afterwards, then defers to the base to release the object.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The handle passes through Validate before the base constructor sees it.
			/// </summary>
			public IBeforeSendCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the class's local reference to a global one for class_ref, then deletes
				// the local reference.
				var pizza = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (pizza);
				JNIEnv.DeleteLocalRef (pizza);
			}

			/// <summary>
			/// Delegate for Java calls to execute on a managed class that implements
			/// IBeforeSendCallback.
			/// </summary>
			static Delegate? cb_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on the interface's Execute. It creates the delegate
			/// on first use.
			/// </summary>
			static Delegate GetExecute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_Handler ()
			{
				if (cb_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_ == null)
					cb_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_);
				return cb_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java-to-managed execute for events. The arguments are borrowed with DoNotTransfer,
			/// and the returned event goes back as a local reference.
			/// </summary>
			static IntPtr n_Execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IBeforeSendCallback __this = global::Java.Lang.Object.GetObject<IBeforeSendCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::IO.Sentry.Core.SentryEvent? p0 = global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
				// A null event from the managed implementation becomes a zero handle, i.e. a Java
				// null.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached id of execute on the wrapped object's class. It stays zero until the first
			/// call.
			/// </summary>
			IntPtr id_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_;
			public unsafe global::IO.Sentry.Core.SentryEvent? Execute (global::IO.Sentry.Core.SentryEvent? p0, global::Java.Lang.Object? p1)
			{
				// Looks up execute with the event signature on class_ref only once per instance.
				if (id_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_ == IntPtr.Zero)
					id_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "execute", "(Lio/sentry/core/SentryEvent;Ljava/lang/Object;)Lio/sentry/core/SentryEvent;");
				// Two argument slots hold the event and the extra object. Null arguments become
				// Java nulls.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Calls execute on the wrapped Java object and gets back a local reference to the
				// event it returns.
				var __rm = JNIEnv.CallObjectMethod  (Handle, id_execute_Lio_sentry_core_SentryEvent_Ljava_lang_Object_, __args);
				// Takes over that reference and returns the managed SentryEvent, or null when Java
				// returned null.
				return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.SentryEvent> (__rm, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Peer table for io/sentry/core/SentryOptions$BeforeSendCallback. It backs
			/// java_class_ref and JniPeerMembers in this class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/SentryOptions$BeforeSendCallback", typeof (IBeforeSendCallbackInvoker));
		}
	}
}
