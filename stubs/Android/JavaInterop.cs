// Stands in for Java.Interop (the JNI layer a Xamarin.Android binding calls): no Java VM runs here, so
// objects are handles in one table and every Java call a binding makes is recorded (JniRuntime.Calls);
// a call that returns an object gives Java's null, one that returns a number gives 0.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JniArgumentValue(bool value) : this() => z = value;
        public JniArgumentValue(int value) : this() => i = value;
        public JniArgumentValue(long value) : this() => j = value;
        public JniArgumentValue(float value) : this() => f = value;
        public JniArgumentValue(double value) : this() => d = value;
        public JniArgumentValue(IntPtr value) : this() => l = value;
        public JniArgumentValue(IJavaPeerable value) : this() => l = value?.PeerReference.Handle ?? IntPtr.Zero;

        /// <summary>The value as the JNI type letter of a signature gives it (L for an object: what its handle holds).</summary>
        internal object Read(char type) => type switch
        {
            'Z' => z,
            'I' => i,
            'J' => j,
            'F' => f,
            'D' => d,
            _ => JniRuntime.Lookup(l)
        };
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class JavaTypeParameters : Attribute
    {
        public JavaTypeParameters(string[] typeParameters)
        {
        }
    }

    /// <summary>A Java call as a binding made it: the class, "name.signature" (a constructor: "&lt;init&gt;" + signature), the object called and the arguments.</summary>
    public sealed record JniCall(string Type, string Member, object Target, object[] Arguments);

    /// <summary>The stand-in's Java side: the objects handles stand for, and the calls made.</summary>
    public static class JniRuntime
    {
        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static readonly Dictionary<string, IntPtr> named = new Dictionary<string, IntPtr>();
        static readonly List<JniCall> calls = new List<JniCall>();
        static long next;

        public static IReadOnlyList<JniCall> Calls
        {
            get
            {
                lock (gate)
                {
                    return calls.ToArray();
                }
            }
        }

        internal static IntPtr Add(object value)
        {
            if (value == null)
            {
                return IntPtr.Zero;
            }
            lock (gate)
            {
                var handle = new IntPtr(++next);
                objects[handle] = value;
                return handle;
            }
        }

        /// <summary>One handle per name: a class ("java/lang/String"), a static field ("io/x/Y.NAME"), a method id.</summary>
        internal static IntPtr Named(string name)
        {
            lock (gate)
            {
                if (!named.TryGetValue(name, out var handle))
                {
                    named[name] = handle = Add(name);
                }
                return handle;
            }
        }

        internal static void Set(IntPtr handle, object value)
        {
            lock (gate)
            {
                objects[handle] = value;
            }
        }

        internal static object Lookup(IntPtr handle)
        {
            lock (gate)
            {
                return objects.TryGetValue(handle, out var value) ? value : null;
            }
        }

        internal static void Remove(IntPtr handle)
        {
            lock (gate)
            {
                if (!(objects.GetValueOrDefault(handle) is IJavaPeerable) && !named.ContainsValue(handle))
                {
                    objects.Remove(handle);
                }
            }
        }

        internal static unsafe void Record(string type, string member, object target, JniArgumentValue* parameters)
        {
            var signature = member.Substring(member.IndexOf('('));
            var arguments = ParameterTypes(signature).Select((t, n) => parameters[n].Read(t)).ToArray();
            lock (gate)
            {
                calls.Add(new JniCall(type, member, target, arguments));
            }
        }

        /// <summary>The type letter of each parameter of "(…)R" (arrays and objects both as L).</summary>
        static IEnumerable<char> ParameterTypes(string signature)
        {
            for (var n = 1; signature[n] != ')'; n++)
            {
                var array = false;
                while (signature[n] == '[')
                {
                    array = true;
                    n++;
                }
                if (signature[n] == 'L')
                {
                    n = signature.IndexOf(';', n);
                }
                yield return array ? 'L' : signature[n];
            }
        }
    }

    public class JniType
    {
        internal JniType(string name)
        {
            PeerReference = new JniObjectReference(JniRuntime.Named(name));
        }

        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        public sealed unsafe class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            /// <summary>A new Java object of the class; its constructor call is recorded at FinishCreateInstance.</summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
                => new JniObjectReference(JniRuntime.Add(members.JniPeerTypeName));

            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
                => JniRuntime.Record(members.JniPeerTypeName, "<init>" + constructorSignature, self, parameters);

            public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);

            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);

            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Invoke(encodedMember, self, parameters);
                return default;
            }

            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Invoke(encodedMember, self, parameters);
                return default;
            }

            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Invoke(encodedMember, self, parameters);
                return 0;
            }

            public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Invoke(encodedMember, self, parameters);
                return 0;
            }

            /// <summary>
            /// This always returns false. A real Java call would return the method's result.
            /// </summary>
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Invoke(encodedMember, self, parameters);
                return false;
            }

            void Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => JniRuntime.Record(members.JniPeerTypeName, encodedMember, self, parameters);
        }

        public sealed unsafe class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
            {
                JniRuntime.Record(members.JniPeerTypeName, encodedMember, null, parameters);
                return default;
            }
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members)
            {
                this.members = members;
            }

            /// <summary>The same object each time for one field (an enum constant stays one object): it stands as "class.NAME".</summary>
            public JniObjectReference GetObjectValue(string encodedMember)
                => new JniObjectReference(JniRuntime.Named(members.JniPeerTypeName + "." + encodedMember.Substring(0, encodedMember.IndexOf('.'))));
        }
    }

    /// <summary>Names the Java method a managed method is exported as (Mono.Android.Export on a phone).</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
