/*
 * Gives .NET code access to a Java io/sentry/core/protocol/SdkVersion object over JNI. Name and
 * Version read and write Java strings, and AcceptUnknownProperties hands over a map of extra
 * fields. AddIntegration and AddPackage pass names to the Java addIntegration and addPackage
 * methods. Each member creates JNI references for its arguments and calls the Java method named by
 * its "name.signature" key through _members. It deletes those references afterwards, so all state
 * lives in the Java object.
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
    [global::Android.Runtime.Register("io/sentry/core/protocol/SdkVersion", DoNotGenerateAcw = true)]
    public sealed class SdkVersion
        : Java.Lang.Object, IUnknownPropertiesConsumer
    {
        /// <summary>
        /// Resolves and caches the Java class and its method IDs; every key below must match a Java
        /// method name and its JNI signature.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("io/sentry/core/protocol/SdkVersion", typeof(SdkVersion));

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
        /// Wraps an existing Java reference; the runtime uses this when it needs a peer for a
        /// SdkVersion returned from Java.
        /// </summary>
        internal SdkVersion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe SdkVersion() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means this peer was bound to a Java object before the body ran,
            // so no second Java instance is created.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Ownership of the local reference moves to this peer here, before
            // FinishCreateInstance completes construction on it.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        public unsafe string Name
        {
            [global::Android.Runtime.Register("getName", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getName.()Ljava/lang/String;", this, null);
                // The returned local string is copied to .NET and freed; a Java null becomes null.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setName", "(Ljava/lang/String;)V", "")]
            set
            {
                // A null Name is sent as a Java null; deleting in finally releases the local
                // string even when the Java setter throws.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setName.(Ljava/lang/String;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        public unsafe string Version
        {
            [global::Android.Runtime.Register("getVersion", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getVersion.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setVersion", "(Ljava/lang/String;)V", "")]
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setVersion.(Ljava/lang/String;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [global::Android.Runtime.Register("acceptUnknownProperties", "(Ljava/util/Map;)V", "")]
        public unsafe void AcceptUnknownProperties(IDictionary<string, Java.Lang.Object> unknown)
        {
            // The dictionary becomes a local java.util.Map reference for the call; that reference
            // is deleted afterwards, and KeepAlive holds the dictionary until the Java side
            // returns.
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

        [global::Android.Runtime.Register("addIntegration", "(Ljava/lang/String;)V", "")]
        public unsafe void AddIntegration(string integration)
        {
            // The integration name is sent as a Java string, and its local reference is freed
            // after the call whether or not the call throws.
            IntPtr native_integration = JNIEnv.NewString(integration);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_integration);
                _members.InstanceMethods.InvokeAbstractVoidMethod("addIntegration.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_integration);
            }
        }

        [global::Android.Runtime.Register("addPackage", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe void AddPackage(string name, string version)
        {
            // Both strings are converted before the call and passed in the Java order, name then
            // version; both local references are deleted in the finally block.
            IntPtr native_name = JNIEnv.NewString(name);
            IntPtr native_version = JNIEnv.NewString(version);
            try
            {
                // Two argument slots on the stack, matching the two-string signature.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_name);
                args[1] = new JniArgumentValue(native_version);
                _members.InstanceMethods.InvokeAbstractVoidMethod("addPackage.(Ljava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_name);
                JNIEnv.DeleteLocalRef(native_version);
            }
        }
    }
}
