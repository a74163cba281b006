/*
 * Lets managed code read and write a Java device-description object through JNI. Each property or
 * method forwards to one Java method or static field, named by a key string that joins the member
 * name and its JNI type signature, and converts values across the boundary. The nested orientation
 * type wraps a Java enum the same way. Each of the two types has one static JniPeerMembers table
 * that holds its Java class reference and resolves those key strings, and every call goes through
 * that table. Nothing is stored on the managed side, so a setter followed by a getter makes two
 * JNI calls. Local references created here are deleted in finally blocks, and managed arguments
 * are kept alive until each call returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']"
	[global::Android.Runtime.Register ("io/sentry/core/protocol/Device", DoNotGenerateAcw=true)]
	public sealed class Device : global::Java.Lang.Object, global::IO.Sentry.Core.IUnknownPropertiesConsumer {
		// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device.DeviceOrientation']"
		[Register ("io/sentry/core/protocol/Device$DeviceOrientation", DoNotGenerateAcw = true)]
		public sealed class DeviceOrientation : global::Java.Lang.Enum {

			/// <summary>
			/// Shared by all orientation wrappers. Its keys join a Java member name and its JNI
			/// signature with a dot, as in
			/// "valueOf.(Ljava/lang/String;)Lio/sentry/core/protocol/Device$DeviceOrientation;". A
			/// key that does not match the Java class exactly fails only when that member is first
			/// used, not when this type loads.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/protocol/Device$DeviceOrientation", typeof (DeviceOrientation));

			/// <summary>
			/// Raw JNI class handle of the Java enum. The new modifier hides the inherited member
			/// of the same name, so code inside this nested type reaches its own class and not a
			/// base class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the shared member table to the Java.Lang.Object base, so the inherited
			/// machinery calls into this enum's Java class.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType give the base class the Java class handle and the
			/// managed type that mark this wrapper's level in the type hierarchy. Both read from
			/// the same table, so they always describe the same type.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an enum constant that already exists in Java. There is no public constructor,
			/// so managed code gets instances from the static members below, from the Orientation
			/// property, or by wrapping an existing Java reference.
			/// </summary>
			internal DeviceOrientation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device.DeviceOrientation']/field[@name='LANDSCAPE']"
			[Register ("LANDSCAPE")]
			public static global::IO.Sentry.Core.Protocol.Device.DeviceOrientation Landscape {
				// Each read makes a JNI lookup of the static LANDSCAPE field and wraps the
				// reference it gets back. TransferLocalRef gives that local reference to the
				// wrapper, so the getter leaves no local reference behind even when it is read
				// many times.
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Device.DeviceOrientation> (_members.StaticFields.GetObjectValue ("LANDSCAPE.Lio/sentry/core/protocol/Device$DeviceOrientation;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device.DeviceOrientation']/field[@name='PORTRAIT']"
			[Register ("PORTRAIT")]
			public static global::IO.Sentry.Core.Protocol.Device.DeviceOrientation Portrait {
				// Same static-field lookup as Landscape, against the PORTRAIT field. The two
				// getters differ only in the field name at the start of the key string.
				get {
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Device.DeviceOrientation> (_members.StaticFields.GetObjectValue ("PORTRAIT.Lio/sentry/core/protocol/Device$DeviceOrientation;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device.DeviceOrientation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lio/sentry/core/protocol/Device$DeviceOrientation;", "")]
			public static unsafe global::IO.Sentry.Core.Protocol.Device.DeviceOrientation ValueOf (string name)
			{
				// Creates a Java string from the managed name, and this method owns its local
				// reference. The finally block deletes it even when the Java call throws, so
				// repeated calls do not pile up local references.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One-slot argument buffer on the stack, which is why the method is unsafe.
					// Its single entry must line up with the single String parameter in the
					// signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's enum valueOf matches constant names exactly. "PORTRAIT" returns the
					// Portrait constant, while "portrait" or any unknown name makes the Java side
					// throw, and that exception reaches the caller after the finally block has
					// freed native_name.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/sentry/core/protocol/Device$DeviceOrientation;", __args);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Device.DeviceOrientation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device.DeviceOrientation']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lio/sentry/core/protocol/Device$DeviceOrientation;", "")]
			public static unsafe global::IO.Sentry.Core.Protocol.Device.DeviceOrientation[] Values ()
			{
				try {
					// Calls the static values() method. Null stands in for the argument pointer
					// because the signature "()" takes no parameters.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lio/sentry/core/protocol/Device$DeviceOrientation;", null);
					// GetArray builds a managed array of orientation wrappers from the Java array
					// and takes over the local reference. Java's values() returns a fresh array on
					// each call, so changing the returned array does not affect the enum.
					return (global::IO.Sentry.Core.Protocol.Device.DeviceOrientation[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::IO.Sentry.Core.Protocol.Device.DeviceOrientation));
				} finally {
				}
			}

		}

		/// <summary>
		/// Raw JNI handle for the outer Java class. Because it is a property, it is evaluated on
		/// access and not during static initialization, so it can appear above the _members field
		/// it reads.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One table for all Device wrappers. It holds the class reference behind the constructor
		/// and every getter and setter below. Each key string passed to it must match the Java
		/// method's name and signature exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/protocol/Device", typeof (Device));

		/// <summary>
		/// Returns the shared table, so the Java.Lang.Object base routes its own calls through this
		/// class's members.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Give the base class this class's own Java handle and managed type. The class is sealed,
		/// so no subclass can present a different runtime type.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Device object that already exists in Java, such as one a Java method returned.
		/// The transfer value tells the wrapper whether it takes over javaReference and must
		/// release it.
		/// </summary>
		internal Device (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/constructor[@name='Device' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Device () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero unless the runtime has already bound this
			// wrapper to a Java object, for example when Java created the object first. In that
			// case no second Java object may be created, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Creation has three steps that must stay in this order. First it starts a Java
				// instance for the no-argument "()V" constructor. Then SetHandle binds that
				// instance to this wrapper and takes ownership of the local reference. Last,
				// FinishCreateInstance completes the Java side before any member can be called on
				// it.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/field[@name='TYPE']"
		[Register ("TYPE")]
		public const string Type = (string) "device";

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='acceptUnknownProperties' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[Register ("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
		public unsafe void AcceptUnknownProperties (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? unknown)
		{
			// Turns the dictionary into a Java Map local reference that this method owns. The
			// finally block deletes that reference whether or not the call throws.
			IntPtr native_unknown = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (unknown);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_unknown);
				// The call goes through the Java object's own method, so it reaches whatever
				// implementation that object's class provides for handling the map.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("acceptUnknownProperties.(Ljava/util/Map;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_unknown);
				// Keeps the managed dictionary reachable until the Java call has returned and the
				// local reference is gone.
				GC.KeepAlive (unknown);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getArchs' and count(parameter)=0]"
		[Register ("getArchs", "()[Ljava/lang/String;", "")]
		public unsafe string[]? GetArchs ()
		{
			try {
				// The Java getter returns String[], which GetArray turns into a new managed string
				// array while taking over the local reference. The nullable return type allows for
				// a getter that returns no array.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getArchs.()[Ljava/lang/String;", this, null);
				return (string[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='isCharging' and count(parameter)=0]"
		[Register ("isCharging", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsCharging ()
		{
			try {
				// The Java getter returns a boxed Boolean, so the result has three states, true,
				// false or null, which a plain bool could not hold.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("isCharging.()Ljava/lang/Boolean;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='isLowMemory' and count(parameter)=0]"
		[Register ("isLowMemory", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsLowMemory ()
		{
			try {
				// Same boxed-Boolean pattern as IsCharging, bound to isLowMemory. A null result is
				// not the same as false.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("isLowMemory.()Ljava/lang/Boolean;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='isOnline' and count(parameter)=0]"
		[Register ("isOnline", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsOnline ()
		{
			try {
				// Same three-state boxed-Boolean read, bound to isOnline.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("isOnline.()Ljava/lang/Boolean;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='isSimulator' and count(parameter)=0]"
		[Register ("isSimulator", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsSimulator ()
		{
			try {
				// Same three-state boxed-Boolean read, bound to isSimulator. Each of these four
				// getters makes its own JNI call.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("isSimulator.()Ljava/lang/Boolean;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='setArchs' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("setArchs", "([Ljava/lang/String;)V", "")]
		public unsafe void SetArchs (string[]? archs)
		{
			// Builds a Java String[] from the managed array. After the Java call, the finally
			// block copies the Java array's elements back into archs and then deletes the local
			// reference, so any change Java made to the elements appears in the caller's array.
			// For example, {"a", "b"} is copied out, passed, and then copied back one element at a
			// time.
			IntPtr native_archs = global::Android.Runtime.JNIEnv.NewArray (archs);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_archs);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setArchs.([Ljava/lang/String;)V", this, __args);
			} finally {
				// The copy-back and the reference deletion both run only for a non-null array. A
				// null archs skips both.
				if (archs != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_archs, archs);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_archs);
				}
				GC.KeepAlive (archs);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='setCharging' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setCharging", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetCharging (global::Java.Lang.Boolean? charging)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Boolean wrapper is passed directly as a Java object reference. A null
				// argument becomes a null reference, which differs from passing false.
				__args [0] = new JniArgumentValue (charging); // Java.Lang.Boolean
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setCharging.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				// Keeps the wrapper, and so its Java reference, alive until the call returns.
				// Without this, the wrapper could be collected and its reference released while
				// the Java method is still running.
				GC.KeepAlive (charging);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='setLowMemory' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setLowMemory", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetLowMemory (global::Java.Lang.Boolean? lowMemory)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same boxed-Boolean setter pattern as SetCharging, bound to setLowMemory.
				// GC.KeepAlive in the finally block has the same purpose.
				__args [0] = new JniArgumentValue (lowMemory); // Java.Lang.Boolean
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setLowMemory.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				GC.KeepAlive (lowMemory);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='setOnline' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setOnline", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetOnline (global::Java.Lang.Boolean? online)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Boxed-Boolean setter for setOnline. Null is passed through as a null reference
				// and is not turned into false.
				__args [0] = new JniArgumentValue (online); // Java.Lang.Boolean
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setOnline.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				GC.KeepAlive (online);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='setSimulator' and count(parameter)=1 and parameter[1][@type='java.lang.Boolean']]"
		[Register ("setSimulator", "(Ljava/lang/Boolean;)V", "")]
		public unsafe void SetSimulator (global::Java.Lang.Boolean? simulator)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Boxed-Boolean setter for setSimulator, with the same keep-alive handling in the
				// finally block.
				__args [0] = new JniArgumentValue (simulator); // Java.Lang.Boolean
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setSimulator.(Ljava/lang/Boolean;)V", this, __args);
			} finally {
				GC.KeepAlive (simulator);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getBatteryLevel' and count(parameter)=0]"
		public unsafe global::Java.Lang.Float? BatteryLevel {
			// The Register attributes sit on the accessors because the getter and setter map to
			// two separate Java methods, getBatteryLevel and setBatteryLevel.
			[Register ("getBatteryLevel", "()Ljava/lang/Float;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getBatteryLevel.()Ljava/lang/Float;", this, null);
					// The Float? type lets the getter return null. Callers should check for null
					// before reading a numeric value from the result.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setBatteryLevel", "(Ljava/lang/Float;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// No range check is made on the managed side, so any Float, including null,
					// reaches the Java setter exactly as given.
					__args [0] = new JniArgumentValue (value); // Java.Lang.Float
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setBatteryLevel.(Ljava/lang/Float;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getBootTime' and count(parameter)=0]"
		public unsafe global::Java.Util.Date? BootTime {
			// Uses Java.Util.Date and not System.DateTime, so callers convert between Java and
			// managed dates themselves in both directions.
			[Register ("getBootTime", "()Ljava/util/Date;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getBootTime.()Ljava/util/Date;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setBootTime", "(Ljava/util/Date;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Util.Date
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setBootTime.(Ljava/util/Date;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getExternalFreeStorage' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? ExternalFreeStorage {
			// The Long-valued storage and memory properties give no unit on the managed side. Each
			// one passes through whatever number the Java object holds, and a nullable Long stands
			// for no value.
			[Register ("getExternalFreeStorage", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getExternalFreeStorage.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setExternalFreeStorage", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setExternalFreeStorage.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getExternalStorageSize' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? ExternalStorageSize {
			// Same Long getter and setter pair as ExternalFreeStorage, bound to
			// getExternalStorageSize and setExternalStorageSize.
			[Register ("getExternalStorageSize", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getExternalStorageSize.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setExternalStorageSize", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setExternalStorageSize.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getFreeMemory' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? FreeMemory {
			// Long pair bound to getFreeMemory and setFreeMemory. A setter's value is kept alive
			// only for the length of its call.
			[Register ("getFreeMemory", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFreeMemory.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setFreeMemory", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setFreeMemory.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getFreeStorage' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? FreeStorage {
			// Long pair bound to getFreeStorage and setFreeStorage.
			[Register ("getFreeStorage", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFreeStorage.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setFreeStorage", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setFreeStorage.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getMemorySize' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? MemorySize {
			// Long pair bound to getMemorySize and setMemorySize.
			[Register ("getMemorySize", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getMemorySize.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMemorySize", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setMemorySize.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getOrientation' and count(parameter)=0]"
		public unsafe global::IO.Sentry.Core.Protocol.Device.DeviceOrientation? Orientation {
			[Register ("getOrientation", "()Lio/sentry/core/protocol/Device$DeviceOrientation;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getOrientation.()Lio/sentry/core/protocol/Device$DeviceOrientation;", this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Device.DeviceOrientation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The nested enum has no public constructor, so the value assigned here comes from
			// Landscape, Portrait, ValueOf or Values. Assigning null passes a null reference.
			[Register ("setOrientation", "(Lio/sentry/core/protocol/Device$DeviceOrientation;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // IO.Sentry.Core.Protocol.Device.DeviceOrientation
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setOrientation.(Lio/sentry/core/protocol/Device$DeviceOrientation;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getScreenDensity' and count(parameter)=0]"
		public unsafe global::Java.Lang.Float? ScreenDensity {
			// Float pair bound to getScreenDensity and setScreenDensity, with the same nullable
			// handling as BatteryLevel.
			[Register ("getScreenDensity", "()Ljava/lang/Float;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getScreenDensity.()Ljava/lang/Float;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setScreenDensity", "(Ljava/lang/Float;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Float
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setScreenDensity.(Ljava/lang/Float;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getScreenDpi' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? ScreenDpi {
			// Boxed Integer pair. A null result means the Java getter returned no object, not
			// zero.
			[Register ("getScreenDpi", "()Ljava/lang/Integer;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getScreenDpi.()Ljava/lang/Integer;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setScreenDpi", "(Ljava/lang/Integer;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Integer
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setScreenDpi.(Ljava/lang/Integer;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getScreenHeightPixels' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? ScreenHeightPixels {
			// Integer pair bound to getScreenHeightPixels and setScreenHeightPixels.
			[Register ("getScreenHeightPixels", "()Ljava/lang/Integer;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getScreenHeightPixels.()Ljava/lang/Integer;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setScreenHeightPixels", "(Ljava/lang/Integer;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Integer
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setScreenHeightPixels.(Ljava/lang/Integer;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getScreenResolution' and count(parameter)=0]"
		[Obsolete (@"deprecated")]
		public unsafe string? ScreenResolution {
			// Marked Obsolete, so each use produces a compiler warning. Unlike the boxed
			// properties, it carries a plain string, read with GetString, which takes over the
			// local reference.
			[Register ("getScreenResolution", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getScreenResolution.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setScreenResolution", "(Ljava/lang/String;)V", "")]
			set {
				// The setter makes a new Java string and deletes it in finally. GC.KeepAlive is
				// not needed because the managed string is not a Java peer, and Java only ever
				// sees the new Java string.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setScreenResolution.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getScreenWidthPixels' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? ScreenWidthPixels {
			// Paired with ScreenHeightPixels, but the two values come from separate JNI calls.
			// Reading both does not give one consistent snapshot if another thread sets them in
			// between.
			[Register ("getScreenWidthPixels", "()Ljava/lang/Integer;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getScreenWidthPixels.()Ljava/lang/Integer;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setScreenWidthPixels", "(Ljava/lang/Integer;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Integer
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setScreenWidthPixels.(Ljava/lang/Integer;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getStorageSize' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? StorageSize {
			// Long pair bound to getStorageSize and setStorageSize.
			[Register ("getStorageSize", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getStorageSize.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setStorageSize", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setStorageSize.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getTimezone' and count(parameter)=0]"
		public unsafe global::Java.Util.TimeZone? Timezone {
			// Uses Java.Util.TimeZone and not a managed time-zone type. Any conversion is left to
			// the caller.
			[Register ("getTimezone", "()Ljava/util/TimeZone;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getTimezone.()Ljava/util/TimeZone;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.TimeZone> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setTimezone", "(Ljava/util/TimeZone;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Util.TimeZone
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setTimezone.(Ljava/util/TimeZone;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getUsableMemory' and count(parameter)=0]"
		public unsafe global::Java.Lang.Long? UsableMemory {
			// Long pair bound to getUsableMemory and setUsableMemory, last of the boxed numeric
			// properties.
			[Register ("getUsableMemory", "()Ljava/lang/Long;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getUsableMemory.()Ljava/lang/Long;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setUsableMemory", "(Ljava/lang/Long;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value); // Java.Lang.Long
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setUsableMemory.(Ljava/lang/Long;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getArch' and count(parameter)=0]"
		[Obsolete (@"deprecated")]
		public unsafe string? Arch {
			// A single-string, Obsolete form that sits alongside the array handled by GetArchs and
			// SetArchs. Nothing on the managed side keeps the two in step.
			[Register ("getArch", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getArch.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setArch", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setArch.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getBrand' and count(parameter)=0]"
		public unsafe string? Brand {
			// Plain string property, following the same GetString and NewString steps as
			// ScreenResolution.
			[Register ("getBrand", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getBrand.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setBrand", "(Ljava/lang/String;)V", "")]
			set {
				// The Java string created here is deleted in finally even if setBrand throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setBrand.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getFamily' and count(parameter)=0]"
		public unsafe string? Family {
			// String pair bound to getFamily and setFamily.
			[Register ("getFamily", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFamily.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setFamily", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setFamily.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getManufacturer' and count(parameter)=0]"
		public unsafe string? Manufacturer {
			// String pair bound to getManufacturer and setManufacturer.
			[Register ("getManufacturer", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getManufacturer.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setManufacturer", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setManufacturer.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getModel' and count(parameter)=0]"
		public unsafe string? Model {
			// String pair bound to getModel and setModel. It is a separate Java value from ModelId
			// below.
			[Register ("getModel", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getModel.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setModel", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setModel.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getModelId' and count(parameter)=0]"
		public unsafe string? ModelId {
			// String pair bound to getModelId and setModelId.
			[Register ("getModelId", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getModelId.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setModelId", "(Ljava/lang/String;)V", "")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setModelId.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Device']/method[@name='getName' and count(parameter)=0]"
		public unsafe string? Name {
			// String pair bound to getName and setName. Like every member here, each access is one
			// JNI call to the current Java object.
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setName", "(Ljava/lang/String;)V", "")]
			set {
				// A null value is handed to NewString unchanged, and the local reference it
				// returns is deleted in the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setName.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
