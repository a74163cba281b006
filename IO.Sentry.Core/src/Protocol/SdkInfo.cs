/*
 * Gives .NET code access to a Java io/sentry/core/protocol/SdkInfo object over JNI. The managed
 * instance holds only a handle to that object. Every property getter, every setter and
 * AcceptUnknownProperties converts its arguments to JNI references and invokes the Java method
 * named by a "name.signature" key through the shared _members table. It then converts the result
 * back. Local references made for arguments are deleted after each call, and managed peers passed
 * in are kept alive until the call returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol
{
    /// <summary>
    /// Binds this type to the Java class name so Java instances of that class are wrapped as
    /// SdkInfo; DoNotGenerateAcw means no Java wrapper class is produced for it.
    /// </summary>
    [global::Android.Runtime.Register("io/sentry/core/protocol/SdkInfo", DoNotGenerateAcw = true)]
    public sealed class SdkInfo
        : Java.Lang.Object, IUnknownPropertiesConsumer
    {
        /// <summary>
        /// Per-class JNI lookup table that resolves and caches the Java class and the method IDs
        /// named by the "name.signature" strings below, so each string must match the Java method's
        /// name and signature exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("io/sentry/core/protocol/SdkInfo", typeof(SdkInfo));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists, as when a returned reference is turned into a
        /// peer; transfer says whether this peer takes over that reference.
        /// </summary>
        internal SdkInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Creates a new Java SdkInfo with its no-argument constructor. If the handle is already
        /// set when the body runs, this peer was bound to a Java object created first, and making a
        /// second one is skipped.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe SdkInfo() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The peer takes ownership of the new local reference before FinishCreateInstance
            // runs, because that step completes construction through this bound instance.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        public unsafe string SdkName
        {
            [global::Android.Runtime.Register("getSdkName", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getSdkName.()Ljava/lang/String;", this, null);
                // GetString copies the returned Java string into a .NET string and frees the local
                // reference; a Java null comes back as null.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setSdkName", "(Ljava/lang/String;)V", "")]
            set
            {
                // A null value becomes a null reference, so the Java setter receives null; the
                // finally block deletes the local string even if the Java call throws.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setSdkName.(Ljava/lang/String;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        public unsafe Java.Lang.Integer VersionMajor
        {
            [global::Android.Runtime.Register("getVersionMajor", "()Ljava/lang/Integer;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getVersionMajor.()Ljava/lang/Integer;", this, null);
                // Wraps the returned Integer in a managed peer and frees the local reference; a
                // Java null yields null.
                return Java.Lang.Object.GetObject<Java.Lang.Integer>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setVersionMajor", "(Ljava/lang/Integer;)V", "")]
            set
            {
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    // Null is sent as a Java null; otherwise the Integer peer's existing handle is
                    // passed directly, so there is no new reference to free.
                    args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setVersionMajor.(Ljava/lang/Integer;)V", this, args);
                }
                finally
                {
                    // Keeps the Integer peer alive until the Java call has finished using its
                    // handle.
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe Java.Lang.Integer VersionMinor
        {
            [global::Android.Runtime.Register("getVersionMinor", "()Ljava/lang/Integer;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getVersionMinor.()Ljava/lang/Integer;", this, null);
                return Java.Lang.Object.GetObject<Java.Lang.Integer>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setVersionMinor", "(Ljava/lang/Integer;)V", "")]
            set
            {
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setVersionMinor.(Ljava/lang/Integer;)V", this, args);
                }
                finally
                {
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe Java.Lang.Integer VersionPatchlevel
        {
            [global::Android.Runtime.Register("getVersionPatchlevel", "()Ljava/lang/Integer;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getVersionPatchlevel.()Ljava/lang/Integer;", this, null);
                return Java.Lang.Object.GetObject<Java.Lang.Integer>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setVersionPatchlevel", "(Ljava/lang/Integer;)V", "")]
            set
            {
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setVersionPatchlevel.(Ljava/lang/Integer;)V", this, args);
                }
                finally
                {
                    GC.KeepAlive(value);
                }
            }
        }

        [global::Android.Runtime.Register("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
        public unsafe void AcceptUnknownProperties(IDictionary<string, Java.Lang.Object> unknown)
        {
            // ToLocalJniHandle turns the dictionary into a local java.util.Map reference; that
            // reference is deleted in the finally block, and KeepAlive holds the dictionary until
            // the Java call returns.
            IntPtr native_unknown = JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle(unknown);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_unknown);
                _members.InstanceMethods.InvokeAbstractVoidMethod("acceptUnknownProperties.(Ljava/util/Map;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_unknown);
                GC.KeepAlive(unknown);
            }
        }
    }
}
