/*
 * Gives .NET code access to a Java io/sentry/core/protocol/SentryId object over JNI. The three
 * constructors create the Java object from nothing, from a string or from a java.util.UUID.
 * EmptyId reads the Java static EMPTY_ID field. Unlike the other protocol peers, this class
 * exposes no instance members, so an instance only carries its Java handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Sentry.Core.Protocol
{
    [global::Android.Runtime.Register("io/sentry/core/protocol/SentryId", DoNotGenerateAcw = true)]
    public sealed class SentryId
        : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("io/sentry/core/protocol/SentryId", typeof(SentryId));

        /// <summary>
        /// Each read fetches the static field again through JNI and wraps it with GetObject, which
        /// frees the local reference; the result is not cached on the .NET side.
        /// </summary>
        [global::Android.Runtime.Register("EMPTY_ID")]
        public static SentryId EmptyId
        {
            get
            {
                JniObjectReference field = _members.StaticFields.GetObjectValue("EMPTY_ID.Lio/sentry/core/protocol/SentryId;");
                return Java.Lang.Object.GetObject<SentryId>(field.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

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

        internal SentryId(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe SentryId() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Builds the Java SentryId from a string. The string's local reference is passed to both
        /// StartCreateInstance and FinishCreateInstance, so it is deleted only after both have run.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe SentryId(string sentryIdString) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means the peer is bound to an existing Java object, so nothing
            // is created and the string is never converted.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_sentryIdString = JNIEnv.NewString(sentryIdString);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_sentryIdString);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_sentryIdString);
            }
        }

        /// <summary>
        /// Builds the Java SentryId from a UUID; null is passed as a Java null, and the UUID peer
        /// is kept alive until construction has finished with its handle.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/util/UUID;)V", "")]
        public unsafe SentryId(Java.Util.UUID uuid) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(uuid == null ? IntPtr.Zero : ((Java.Lang.Object)uuid).Handle);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/util/UUID;)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/util/UUID;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(uuid);
            }
        }
    }
}
