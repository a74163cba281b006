// Stands in for the java.* classes as Mono.Android binds them (Java.Lang, Java.Util, Java.Net, Java.IO): peers
// over the handles of the stand-in's Java side (Java.Interop.JniRuntime), with the members Ixrolia.Droid and IO.Sentry.Core call.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        /// <summary>A managed object Java can see (a listener, a view): it gets a handle of its own.</summary>
        public Object()
        {
            Handle = JniRuntime.Add(this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => null;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
            {
                JniRuntime.Set(value, this);
            }
        }

        /// <summary>The peer of the handle: the one already made, else a new T over it (an interface through its invoker).</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            if (JniRuntime.Lookup(handle) is T peer)
            {
                return peer;
            }
            var type = typeof(T);
            if (type.IsInterface)
            {
                var invoker = type.GetCustomAttribute<RegisterAttribute>()?.ConnectorMethod;
                type = type.Assembly.GetType(invoker.Replace('/', '+'), true);
            }
            return (T)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>In Mono.Android a Java exception is a .NET exception too.</summary>
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        protected Throwable(System.Exception exception) : base(exception.Message, exception)
        {
            Handle = JniRuntime.Add(this);
        }

        public IntPtr Handle { get; }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public void Dispose()
        {
        }

        /// <summary>The exception as Java sees it: a Throwable, or a Java throwable that carries the .NET one (InnerException).</summary>
        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e);
    }

    /// <summary>java.lang.Exception, as a failure listener gets it.</summary>
    public class Exception : Throwable
    {
        protected Exception(System.Exception exception) : base(exception)
        {
        }
    }

    public class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    public sealed class Boolean : Object
    {
    }

    public sealed class Integer : Object
    {
    }

    public sealed class Long : Object
    {
    }

    public sealed class Float : Object
    {
    }

    public sealed class Double : Object
    {
    }

    public sealed class Class : Object
    {
    }

    public interface ICloneable : IJavaObject
    {
    }

    public interface IIterable : IJavaObject
    {
    }
}

namespace Java.IO
{
    public interface ICloseable : IJavaObject
    {
    }

    public class Reader : Java.Lang.Object
    {
    }

    public class Writer : Java.Lang.Object
    {
    }
}

namespace Java.Net
{
    public class Proxy : Java.Lang.Object
    {
    }

    public class HttpURLConnection : Java.Lang.Object
    {
    }
}

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        public Date(long date)
        {
            Time = date;
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long Time { get; }
    }

    public class TimeZone : Java.Lang.Object
    {
    }

    public sealed class UUID : Java.Lang.Object
    {
    }

    public sealed class Locale : Java.Lang.Object
    {
        static readonly System.Collections.Generic.Dictionary<Category, Locale> defaults = new System.Collections.Generic.Dictionary<Category, Locale>();

        public Locale(string language)
        {
            Language = language.ToLowerInvariant();
        }

        public string Language { get; }

        /// <summary>The locale the process formats (or displays) with from now on.</summary>
        public static void SetDefault(Category category, Locale newLocale)
        {
            lock (defaults)
            {
                defaults[category] = newLocale;
            }
        }

        public sealed class Category : Java.Lang.Enum
        {
            Category(string name) : base(JniRuntime.Named("java/util/Locale$Category." + name), JniHandleOwnership.DoNotTransfer)
            {
            }

            public static Category Display { get; } = new Category("DISPLAY");
            public static Category Format { get; } = new Category("FORMAT");
        }
    }
}

namespace Java.Util.Concurrent
{
    public class ConcurrentHashMap : Java.Lang.Object
    {
        public ConcurrentHashMap(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
