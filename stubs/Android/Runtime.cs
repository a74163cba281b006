// Stands in for Android.Runtime (Mono.Android): AndroidEnvironment (where exceptions escaping the UI loop are reported),
// and the binding plumbing (Register, JNIEnv, JavaList/JavaDictionary) over the stand-in's Java side (Java.Interop.JniRuntime).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public static class AndroidEnvironment
    {
        /// <summary>Raised on the UI thread for each exception that escapes a looper action; unhandled ones are written to stderr.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void RaiseUnhandledException(Exception exception)
        {
            var args = new RaiseThrowableEventArgs(exception);
            UnhandledExceptionRaiser?.Invoke(null, args);
            if (!args.Handled)
            {
                Console.Error.WriteLine("Unhandled exception on the UI loop: " + exception);
            }
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
        public bool Handled { get; set; }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            ConnectorMethod = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string ConnectorMethod { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>Keeps members from the linker; nothing to keep here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>Resource ids come from the app's compiled resources, which the stand-in has none of.</summary>
        public static void UpdateIdValues()
        {
        }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public struct JValue
    {
        readonly IntPtr l;

        public JValue(IJavaObject value)
        {
            l = value?.Handle ?? IntPtr.Zero;
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>Wraps a callback Java calls; nothing calls back from the stand-in's Java side.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => JniRuntime.Add(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer) => JniRuntime.Lookup(value) as string;

        public static IntPtr NewArray(string[] array) => JniRuntime.Add(array?.Clone());

        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType) => JniRuntime.Lookup(array) as Array;

        public static void CopyArray(IntPtr src, string[] dest) => ((string[])JniRuntime.Lookup(src))?.CopyTo(dest, 0);

        public static void DeleteLocalRef(IntPtr handle) => JniRuntime.Remove(handle);

        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

        public static IntPtr GetObjectClass(IntPtr handle) => JniRuntime.Named(GetClassNameFromInstance(handle));

        public static string GetClassNameFromInstance(IntPtr handle) => (JniRuntime.Lookup(handle) as Java.Lang.Object)?.JniPeerMembers?.JniPeerTypeName ?? "java/lang/Object";

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => JniRuntime.Lookup(klass) as string == GetClassNameFromInstance(handle);

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => JniRuntime.Named(JniRuntime.Lookup(klass) + "." + name + signature);

        /// <summary>Java's null: no Java implementation of an interface exists here to answer.</summary>
        public static unsafe IntPtr CallObjectMethod(IntPtr handle, IntPtr method, JValue* parameters) => IntPtr.Zero;
    }

    /// <summary>A java.util.List seen as an IList: the list a handle stands for.</summary>
    public static class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JniRuntime.Lookup(handle) as IList<T>;

        public static IntPtr ToLocalJniHandle(IList<T> items) => JniRuntime.Add(items);
    }

    /// <summary>A java.util.Map seen as an IDictionary: the map a handle stands for.</summary>
    public static class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JniRuntime.Lookup(handle) as IDictionary<K, V>;

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => JniRuntime.Add(dictionary);
    }
}
