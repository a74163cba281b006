/*
 * Gives .NET code access to a Java io/sentry/core/protocol/SentryException object over JNI. Each
 * property maps to a Java getter and setter pair. The string properties Module, Type and Value are
 * copied between .NET and Java. Mechanism, Stacktrace and ThreadId pass Java object handles
 * instead: getters return peers of the Java objects, and setters hand over the peer's handle.
 * AcceptUnknownProperties sends a map of extra fields, and every call goes through the _members
 * table and releases any local reference it made before returning.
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
    /// Maps the Java class name to this type; DoNotGenerateAcw means no Java wrapper class is
    /// produced for it.
    /// </summary>
    [global::Android.Runtime.Register("io/sentry/core/protocol/SentryException", DoNotGenerateAcw = true)]
    public sealed class SentryException
        : Java.Lang.Object, IUnknownPropertiesConsumer
    {
        /// <summary>
        /// Caches the Java class and method IDs; each "name.signature" key below must match the
        /// Java method's name and JNI signature exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("io/sentry/core/protocol/SentryException", typeof(SentryException));

        /// <summary>
        /// Raw JNI handle of the Java class, taken from the same cached peer type.
        /// </summary>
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

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and managed type this binding
        /// stands for; the Java.Lang.Object base uses them when deciding how to dispatch calls.
        /// </summary>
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
        /// Wraps an existing Java reference, such as one returned from a getter; transfer decides
        /// who owns it.
        /// </summary>
        internal SentryException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe SentryException() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when the handle is already set, which means this peer was bound to an
            // existing Java object before the body ran.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The peer owns the new reference before FinishCreateInstance completes construction
            // on it.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        public unsafe Mechanism Mechanism
        {
            [global::Android.Runtime.Register("getMechanism", "()Lio/sentry/core/protocol/Mechanism;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getMechanism.()Lio/sentry/core/protocol/Mechanism;", this, null);
                // Wraps the returned Java object in a Mechanism peer and frees the local
                // reference; a Java null gives null.
                return Java.Lang.Object.GetObject<Mechanism>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setMechanism", "(Lio/sentry/core/protocol/Mechanism;)V", "")]
            set
            {
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    // Null is passed as a Java null; otherwise the peer's own handle is used, so
                    // no reference needs deleting, only keeping the peer alive.
                    args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setMechanism.(Lio/sentry/core/protocol/Mechanism;)V", this, args);
                }
                finally
                {
                    // Stops the Mechanism peer from being collected before the Java setter has
                    // finished.
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe string Module
        {
            [global::Android.Runtime.Register("getModule", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getModule.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setModule", "(Ljava/lang/String;)V", "")]
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setModule.(Ljava/lang/String;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        public unsafe SentryStackTrace Stacktrace
        {
            [global::Android.Runtime.Register("getStacktrace", "()Lio/sentry/core/protocol/SentryStackTrace;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getStacktrace.()Lio/sentry/core/protocol/SentryStackTrace;", this, null);
                // Same wrapping as Mechanism: a Java null stacktrace comes back as null.
                return Java.Lang.Object.GetObject<SentryStackTrace>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setStacktrace", "(Lio/sentry/core/protocol/SentryStackTrace;)V", "")]
            set
            {
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setStacktrace.(Lio/sentry/core/protocol/SentryStackTrace;)V", this, args);
                }
                finally
                {
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe Java.Lang.Long ThreadId
        {
            [global::Android.Runtime.Register("getThreadId", "()Ljava/lang/Long;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getThreadId.()Ljava/lang/Long;", this, null);
                // The thread id is a boxed Java Long, so a missing value is null rather than zero.
                return Java.Lang.Object.GetObject<Java.Lang.Long>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setThreadId", "(Ljava/lang/Long;)V", "")]
            set
            {
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    // The Long is cast to Java.Lang.Object to reach its handle; null passes as a
                    // Java null.
                    args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setThreadId.(Ljava/lang/Long;)V", this, args);
                }
                finally
                {
                    GC.KeepAlive(value);
                }
            }
        }

        public unsafe string Type
        {
            [global::Android.Runtime.Register("getType", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getType.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setType", "(Ljava/lang/String;)V", "")]
            set
            {
                // The local Java string made here is deleted in finally even if setType throws; a
                // null Type reaches Java as null.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setType.(Ljava/lang/String;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        public unsafe string Value
        {
            [global::Android.Runtime.Register("getValue", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getValue.()Ljava/lang/String;", this, null);
                // A Java null value comes back as a null .NET string.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [global::Android.Runtime.Register("setValue", "(Ljava/lang/String;)V", "")]
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeAbstractVoidMethod("setValue.(Ljava/lang/String;)V", this, args);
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
            // The dictionary is turned into a local java.util.Map reference, which is deleted
            // after the call; the dictionary is kept alive until the Java method returns.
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
