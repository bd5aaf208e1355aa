// Stands in for Mono.Android's JNI plumbing (Android.Runtime, Java.Interop and the generator's marshal
// delegates) that the generated DRM binding (003) compiles against. There is no Java VM: strings and
// arrays become null handles, and any call into a Java class throws Java.Lang.NoClassDefFoundError.
using System;
using System.Collections.Generic;
using Java.Interop;
using Java.Lang;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
        | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The signature and connector are dropped here, while Android's attribute keeps them as
        /// properties.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
        }

        public string Name { get; }

        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>Names the app's generated Resource class (read by the host to map ids to resource names).</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public struct JValue
    {
        private readonly IntPtr _value;

        public JValue(IntPtr value)
        {
            _value = value;
        }

        public JValue(IJavaObject value)
        {
            _value = value?.Handle ?? IntPtr.Zero;
        }
    }

    public static class JNIEnv
    {
        internal static NoClassDefFoundError NoVm(string what)
        {
            return new NoClassDefFoundError(what + ": no Java class is loaded in this host");
        }

        /// <summary>
        /// Gives a null handle for any text, where Android creates a Java string.
        /// </summary>
        public static IntPtr NewString(string text) => IntPtr.Zero;

        public static string GetString(IntPtr handle, JniHandleOwnership transfer)
        {
            // A handle that is not null throws here, instead of being read back as a Java string
            // as on Android.
            return handle == IntPtr.Zero ? null : throw NoVm("GetString");
        }

        public static void DeleteLocalRef(IntPtr handle)
        {
        }

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        /// <summary>
        /// Returns the same handle, where Android makes a new global reference.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

        public static IntPtr NewArray(int[] array) => IntPtr.Zero;

        public static void CopyArray(IntPtr source, int[] destination)
        {
        }

        public static void CopyArray(int[] source, IntPtr destination)
        {
        }

        public static System.Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType)
        {
            return handle == IntPtr.Zero ? null : throw NoVm("GetArray");
        }

        public static IntPtr GetObjectClass(IntPtr handle) => throw NoVm("GetObjectClass");

        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => throw NoVm(name);

        public static unsafe void CallVoidMethod(IntPtr handle, IntPtr method, JValue* args) => throw NoVm("CallVoidMethod");

        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => throw NoVm("IsInstanceOf");

        public static string GetClassNameFromInstance(IntPtr handle) => throw NoVm("GetClassNameFromInstance");
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Hands back the delegate unchanged, without the exception-marshalling wrapper that
        /// Android adds.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public sealed class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : throw JNIEnv.NoVm("JavaDictionary");
        }
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable
    {
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        private readonly long _value;

        public JniArgumentValue(IntPtr value)
        {
            _value = (long)value;
        }

        public JniArgumentValue(int value)
        {
            _value = value;
        }

        public JniArgumentValue(bool value)
        {
            _value = value ? 1 : 0;
        }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        /// <summary>
        /// Always throws here, where Android gives the loaded class reference.
        /// </summary>
        public JniObjectReference PeerReference => throw Android.Runtime.JNIEnv.NoVm(Name);
    }

    /// <summary>The member table of one bound Java class; every call through it fails, as no class is loaded.</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(jniPeerTypeName);
            StaticMethods = new JniStaticMethods(jniPeerTypeName);
            InstanceFields = new JniInstanceFields(jniPeerTypeName);
            StaticFields = new JniStaticFields(jniPeerTypeName);
        }

        public JniType JniPeerType { get; }

        public Type ManagedPeerType { get; }

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniInstanceFields InstanceFields { get; }

        public JniStaticFields StaticFields { get; }
    }

    public abstract class JniMembersBase
    {
        private readonly string _type;

        protected JniMembersBase(string type)
        {
            _type = type;
        }

        protected NoClassDefFoundError Fail(string member) => Android.Runtime.JNIEnv.NoVm(_type + "." + member);
    }

    public sealed class JniInstanceMethods : JniMembersBase
    {
        internal JniInstanceMethods(string type) : base(type)
        {
        }

        /// <summary>
        /// Creating any bound Java object throws in this stub, so generated constructors cannot
        /// finish.
        /// </summary>
        public unsafe JniObjectReference StartCreateInstance(string signature, Type declaringType, JniArgumentValue* args) => throw Fail("<init>" + signature);

        public unsafe void FinishCreateInstance(string signature, IJavaPeerable self, JniArgumentValue* args) => throw Fail("<init>" + signature);

        public unsafe JniObjectReference InvokeVirtualObjectMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw Fail(id);

        public unsafe void InvokeVirtualVoidMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw Fail(id);

        public unsafe bool InvokeVirtualBooleanMethod(string id, IJavaPeerable self, JniArgumentValue* args) => throw Fail(id);
    }

    public sealed class JniStaticMethods : JniMembersBase
    {
        internal JniStaticMethods(string type) : base(type)
        {
        }

        public unsafe JniObjectReference InvokeObjectMethod(string id, JniArgumentValue* args) => throw Fail(id);

        public unsafe void InvokeVoidMethod(string id, JniArgumentValue* args) => throw Fail(id);

        public unsafe bool InvokeBooleanMethod(string id, JniArgumentValue* args) => throw Fail(id);
    }

    public sealed class JniInstanceFields : JniMembersBase
    {
        internal JniInstanceFields(string type) : base(type)
        {
        }

        public JniObjectReference GetObjectValue(string id, IJavaPeerable self) => throw Fail(id);

        public int GetInt32Value(string id, IJavaPeerable self) => throw Fail(id);

        public long GetInt64Value(string id, IJavaPeerable self) => throw Fail(id);

        public void SetValue(string id, IJavaPeerable self, int value) => throw Fail(id);

        public void SetValue(string id, IJavaPeerable self, long value) => throw Fail(id);

        public void SetValue(string id, IJavaPeerable self, JniObjectReference value) => throw Fail(id);
    }

    public sealed class JniStaticFields : JniMembersBase
    {
        internal JniStaticFields(string type) : base(type)
        {
        }

        public JniObjectReference GetObjectValue(string id) => throw Fail(id);
    }

    /// <summary>The Java-to-managed type map of generated bindings; no Java side ever asks it here.</summary>
    public static class TypeManager
    {
        /// <summary>
        /// Does nothing here, whereas Android records the lookups it uses to map Java packages to
        /// managed types.
        /// </summary>
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var mapping in mappings)
            {
                var colon = mapping.IndexOf(':');
                if (colon > 0 && mapping.Substring(0, colon) == javaType)
                    return mapping.Substring(colon + 1);
            }
            return null;
        }
    }
}

// The marshal delegates the binding generator declares in __NamespaceMapping__.cs (missing from 003).
public delegate IntPtr _JniMarshal_PP_L(IntPtr jnienv, IntPtr klass);
public delegate bool _JniMarshal_PP_Z(IntPtr jnienv, IntPtr klass);
public delegate void _JniMarshal_PPL_V(IntPtr jnienv, IntPtr klass, IntPtr p0);
public delegate void _JniMarshal_PPZ_V(IntPtr jnienv, IntPtr klass, bool p0);
public delegate void _JniMarshal_PPLLL_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
public delegate void _JniMarshal_PPLLLLL_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
public delegate void _JniMarshal_PPILL_V(IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, IntPtr p2);
