/*
 * Wraps a Java context container that is itself a ConcurrentHashMap, so it keeps every map
 * operation of its base binding and adds typed properties for six kinds of context: App, Browser,
 * Device, Gpu, OperatingSystem and SentryRuntime. Each getter calls the Java getter and turns the
 * returned handle into a managed wrapper of the declared type. Each setter passes the wrapper's
 * existing Java handle, or zero for null, to the Java setter. No context object is stored on the
 * managed side, so every read asks the Java container again.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']"
	[global::Android.Runtime.Register ("io/sentry/core/protocol/Contexts", DoNotGenerateAcw=true)]
	public sealed class Contexts : global::Java.Util.Concurrent.ConcurrentHashMap {
		/// <summary>
		/// Table shared by every Contexts instance, caching the Java class and the getter and
		/// setter method IDs used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("io/sentry/core/protocol/Contexts", typeof (Contexts));

		/// <summary>
		/// JNI class handle of the Java Contexts class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base map binding at this class's own member table, so JNI calls resolve
		/// against the Contexts class rather than against ConcurrentHashMap.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Wraps an existing Java Contexts object; transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		internal Contexts (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/constructor[@name='Contexts' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Contexts () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object already backs this peer, no new map is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Creates an empty Java Contexts through its no-argument constructor. SetHandle
				// binds it between the start and finish calls, and the wrapper takes over the
				// local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// The App held by the Java container, fetched through getApp on every read.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.App App {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='getApp' and count(parameter)=0]"
			[Register ("getApp", "()Lio/sentry/core/protocol/App;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getApp.()Lio/sentry/core/protocol/App;", this, null);
					// GetObject<App> builds the managed wrapper around the returned handle, which
					// is what App's internal (IntPtr, JniHandleOwnership) constructor is for, and
					// takes over the local reference.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.App> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='setApp' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.App']]"
			[Register ("setApp", "(Lio/sentry/core/protocol/App;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// No new Java object is created; the App's own handle is passed, and null
					// becomes IntPtr.Zero.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setApp.(Lio/sentry/core/protocol/App;)V", this, __args);
				} finally {
					// Keeps the App wrapper, and so its handle, alive until setApp returns.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Browser context, with the same read and write path as App but through getBrowser and
		/// setBrowser.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.Browser Browser {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='getBrowser' and count(parameter)=0]"
			[Register ("getBrowser", "()Lio/sentry/core/protocol/Browser;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getBrowser.()Lio/sentry/core/protocol/Browser;", this, null);
					// Wraps the returned handle as a Browser through Browser's internal handle
					// constructor.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Browser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='setBrowser' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.Browser']]"
			[Register ("setBrowser", "(Lio/sentry/core/protocol/Browser;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setBrowser.(Lio/sentry/core/protocol/Browser;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Device context, read through getDevice and written through setDevice with the same
		/// handle passing.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.Device Device {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='getDevice' and count(parameter)=0]"
			[Register ("getDevice", "()Lio/sentry/core/protocol/Device;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getDevice.()Lio/sentry/core/protocol/Device;", this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Device> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='setDevice' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.Device']]"
			[Register ("setDevice", "(Lio/sentry/core/protocol/Device;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setDevice.(Lio/sentry/core/protocol/Device;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// GPU context, bound to getGpu and setGpu in the same way as the other context properties.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.Gpu Gpu {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='getGpu' and count(parameter)=0]"
			[Register ("getGpu", "()Lio/sentry/core/protocol/Gpu;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getGpu.()Lio/sentry/core/protocol/Gpu;", this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.Gpu> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='setGpu' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.Gpu']]"
			[Register ("setGpu", "(Lio/sentry/core/protocol/Gpu;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Gpu is sent as IntPtr.Zero; otherwise the Gpu's own Java handle is
					// passed without copying.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setGpu.(Lio/sentry/core/protocol/Gpu;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Operating system context, bound to getOperatingSystem and setOperatingSystem.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.OperatingSystem OperatingSystem {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='getOperatingSystem' and count(parameter)=0]"
			[Register ("getOperatingSystem", "()Lio/sentry/core/protocol/OperatingSystem;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getOperatingSystem.()Lio/sentry/core/protocol/OperatingSystem;", this, null);
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.OperatingSystem> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='setOperatingSystem' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.OperatingSystem']]"
			[Register ("setOperatingSystem", "(Lio/sentry/core/protocol/OperatingSystem;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setOperatingSystem.(Lio/sentry/core/protocol/OperatingSystem;)V", this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// The property is named Runtime but typed SentryRuntime, and it is bound to getRuntime and
		/// setRuntime.
		/// </summary>
		public unsafe global::IO.Sentry.Core.Protocol.SentryRuntime Runtime {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='getRuntime' and count(parameter)=0]"
			[Register ("getRuntime", "()Lio/sentry/core/protocol/SentryRuntime;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getRuntime.()Lio/sentry/core/protocol/SentryRuntime;", this, null);
					// GetObject<SentryRuntime> wraps the returned handle and takes over its local
					// reference.
					return global::Java.Lang.Object.GetObject<global::IO.Sentry.Core.Protocol.SentryRuntime> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='io.sentry.core.protocol']/class[@name='Contexts']/method[@name='setRuntime' and count(parameter)=1 and parameter[1][@type='io.sentry.core.protocol.SentryRuntime']]"
			[Register ("setRuntime", "(Lio/sentry/core/protocol/SentryRuntime;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Sends the SentryRuntime's Java handle, or zero for null, to setRuntime.
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setRuntime.(Lio/sentry/core/protocol/SentryRuntime;)V", this, __args);
				} finally {
					// Holds value alive until the Java call has finished with the handle stored in
					// __args.
					GC.KeepAlive (value);
				}
			}
		}
	}
}
