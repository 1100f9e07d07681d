// Stand-in for Java.Interop (JniObjectReference, JniArgumentValue, JniPeerMembers, JniType,
// IJavaPeerable, EventHelper, TypeManager, [JavaTypeParameters], JavaCast). No Java VM runs here:
// references stay empty and member calls return defaults.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public enum JniObjectReferenceType
    {
        Invalid = 0,
        Local = 1,
        Global = 2,
        WeakGlobal = 3,
    }

    public struct JniObjectReference
    {
        public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; private set; }
        public JniObjectReferenceType Type { get; private set; }
        public bool IsValid { get { return Handle != IntPtr.Zero; } }

        public static void Dispose (ref JniObjectReference reference)
        {
            reference = default (JniObjectReference);
        }

        public static void Dispose (ref JniObjectReference reference, JniObjectReferenceOptions options)
        {
            reference = default (JniObjectReference);
        }
    }

    [Flags]
    public enum JniObjectReferenceOptions
    {
        None = 0,
        Copy = 1,
        CopyAndDispose = 3,
    }

    public struct JniArgumentValue
    {
        readonly long value;

        public JniArgumentValue (bool value) : this () { this.value = value ? 1 : 0; }
        public JniArgumentValue (sbyte value) : this () { this.value = value; }
        public JniArgumentValue (char value) : this () { this.value = value; }
        public JniArgumentValue (short value) : this () { this.value = value; }
        public JniArgumentValue (int value) : this () { this.value = value; }
        public JniArgumentValue (long value) : this () { this.value = value; }
        public JniArgumentValue (float value) : this () { this.value = BitConverter.SingleToInt32Bits (value); }
        public JniArgumentValue (double value) : this () { this.value = BitConverter.DoubleToInt64Bits (value); }
        public JniArgumentValue (IntPtr value) : this () { this.value = (long) value; }
        public JniArgumentValue (JniObjectReference value) : this () { this.value = (long) value.Handle; }
        public JniArgumentValue (IJavaPeerable value) : this () { this.value = value == null ? 0 : (long) value.PeerReference.Handle; }
    }

    public sealed class JniType
    {
        internal JniType (string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public JniObjectReference PeerReference { get { return default (JniObjectReference); } }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
            : this (jniPeerTypeName, managedPeerType, false)
        {
        }

        public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType (jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods ();
            StaticMethods = new JniStaticMethods ();
            InstanceFields = new JniInstanceFields ();
            StaticFields = new JniStaticFields ();
        }

        public string JniPeerTypeName { get; private set; }
        public Type ManagedPeerType { get; private set; }
        public JniType JniPeerType { get; private set; }
        public JniInstanceMethods InstanceMethods { get; private set; }
        public JniStaticMethods StaticMethods { get; private set; }
        public JniInstanceFields InstanceFields { get; private set; }
        public JniStaticFields StaticFields { get; private set; }
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute (string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; private set; }
    }

    /// <summary>
    /// Keeps one listener object per event source and hands each C# handler on to it, as the
    /// generated event members expect.
    /// </summary>
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || (impl = implementor.Target as TImplementor) == null) {
                impl = creator ();
                implementor = new WeakReference (impl, true);
                setListener (impl);
            }
            add (impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || (impl = implementor.Target as TImplementor) == null)
                return;
            remove (impl);
            if (empty (impl)) {
                unsetListener (default (TInterface));
                implementor = null;
                impl.Dispose ();
            }
        }
    }

    /// <summary>
    /// Keeps the Java-package to managed-type tables that generated registrations hand in.
    /// </summary>
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> packageLookup = new Dictionary<string, Converter<string, Type>> ();

        public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
        {
            lock (packageLookup) {
                for (int i = 0; i < packages.Length; i++)
                    packageLookup [packages [i]] = lookups [i];
            }
        }

        public static string LookupTypeMapping (string[] mappings, string javaType)
        {
            foreach (var mapping in mappings) {
                int colon = mapping.IndexOf (':');
                if (colon > 0 && string.CompareOrdinal (mapping, 0, javaType, 0, colon) == 0 && javaType.Length == colon)
                    return mapping.Substring (colon + 1).Replace ('/', '+');
            }
            return null;
        }

        public static Type GetJavaToManagedType (string javaType)
        {
            int slash = javaType.LastIndexOf ('/');
            var package = slash < 0 ? "" : javaType.Substring (0, slash);
            Converter<string, Type> lookup;
            lock (packageLookup) {
                if (!packageLookup.TryGetValue (package, out lookup))
                    return null;
            }
            return lookup (javaType);
        }
    }

    public static class JavaObjectExtensions
    {
        public static TResult JavaCast<TResult> (this IJavaObject instance)
            where TResult : class, IJavaObject
        {
            return instance as TResult;
        }
    }
}
