// Stands in for Mono.Android's Java.Lang.Reflect (Field, Method) and Class.GetDeclaredField /
// GetDeclaredMethod: looked up over the stand-in's own .NET members; a missing one throws as Java does.
using System;
using System.Reflection;

namespace Java.Lang
{
    public sealed partial class Class
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public Java.Lang.Reflect.Field GetDeclaredField (string name)
        {
            var field = type?.GetField (name, Declared);
            if (field == null)
                throw new NoSuchFieldException (name);
            return new Java.Lang.Reflect.Field (field);
        }

        public Java.Lang.Reflect.Method GetDeclaredMethod (string name, params Class[] parameterTypes)
        {
            var method = type?.GetMethod (name, Declared);
            if (method == null)
                throw new NoSuchMethodException (name);
            return new Java.Lang.Reflect.Method (method);
        }
    }

    public sealed partial class Boolean
    {
        public static Class Type { get; } = new Class (typeof (bool));
    }

    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException (string message) : base (message) { }
    }

    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException (string message) : base (message) { }
    }
}

namespace Java.Lang.Reflect
{
    public sealed partial class Field : Java.Lang.Object
    {
        readonly FieldInfo field;

        internal Field (FieldInfo field) { this.field = field; }

        public bool Accessible { get; set; }

        public Java.Lang.Object Get (Java.Lang.Object obj) => field.GetValue (obj) as Java.Lang.Object;
    }

    public sealed partial class Method : Java.Lang.Object
    {
        readonly MethodInfo method;

        internal Method (MethodInfo method) { this.method = method; }

        public Java.Lang.Object Invoke (Java.Lang.Object obj, params object[] args) => method.Invoke (obj, args) as Java.Lang.Object;
    }
}
