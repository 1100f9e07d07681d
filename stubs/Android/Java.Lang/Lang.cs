// Stand-in for Mono.Android's java.lang types that the project names: boxes of primitive values,
// String and ICharSequence, Class, Enum, Throwable and the exceptions, IIterable,
// Annotation. The boxes hold their value in C#.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register ("java/lang/CharSequence", DoNotGenerateAcw = true)]
    public interface ICharSequence : IJavaObject, IJavaPeerable, IEnumerable<char>
    {
        char CharAt (int index);
        int Length ();
        ICharSequence SubSequenceFormatted (int start, int end);
        string ToString ();
    }

    [Register ("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String (string value)
        {
            this.value = value ?? "";
        }

        public char CharAt (int index) { return value [index]; }
        public int Length () { return value.Length; }
        public ICharSequence SubSequenceFormatted (int start, int end) { return new String (value.Substring (start, end - start)); }
        public override string ToString () { return value; }
        public override bool Equals (object obj) { return obj is String s && s.value == value; }
        public override int GetHashCode () { return value.GetHashCode (); }
        public IEnumerator<char> GetEnumerator () { return value.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
    }

    [Register ("java/lang/Number", DoNotGenerateAcw = true)]
    public abstract class Number : Object
    {
        protected Number () { }
        protected Number (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public abstract double DoubleValue ();
        public virtual float FloatValue () { return (float) DoubleValue (); }
        public virtual int IntValue () { return (int) DoubleValue (); }
        public virtual long LongValue () { return (long) DoubleValue (); }
    }

    [Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed partial class Boolean : Object
    {
        readonly bool value;
        public Boolean (bool value) { this.value = value; }
        public Boolean (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public bool BooleanValue () { return value; }
        public override string ToString () { return value ? "true" : "false"; }
        public override bool Equals (object obj) { return obj is Boolean b && b.value == value; }
        public override int GetHashCode () { return value.GetHashCode (); }
    }

    [Register ("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed partial class Integer : Number
    {
        readonly int value;
        public Integer (int value) { this.value = value; }
        public Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public override double DoubleValue () { return value; }
        public override int IntValue () { return value; }
        public static Integer ValueOf (int i) { return new Integer (i); }
        public override string ToString () { return value.ToString (System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals (object obj) { return obj is Integer i && i.value == value; }
        public override int GetHashCode () { return value; }
    }

    [Register ("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Number
    {
        readonly long value;
        public Long (long value) { this.value = value; }
        public Long (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public override double DoubleValue () { return value; }
        public override long LongValue () { return value; }
        public static Long ValueOf (long l) { return new Long (l); }
        public override string ToString () { return value.ToString (System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals (object obj) { return obj is Long l && l.value == value; }
        public override int GetHashCode () { return value.GetHashCode (); }
    }

    [Register ("java/lang/Float", DoNotGenerateAcw = true)]
    public sealed class Float : Number
    {
        readonly float value;
        public Float (float value) { this.value = value; }
        public Float (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public override double DoubleValue () { return value; }
        public override float FloatValue () { return value; }
        public override string ToString () { return value.ToString (System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals (object obj) { return obj is Float f && f.value == value; }
        public override int GetHashCode () { return value.GetHashCode (); }
    }

    [Register ("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Number
    {
        readonly double value;
        public Double (double value) { this.value = value; }
        public Double (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public override double DoubleValue () { return value; }
        public override string ToString () { return value.ToString (System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals (object obj) { return obj is Double d && d.value == value; }
        public override int GetHashCode () { return value.GetHashCode (); }
    }

    [Register ("java/lang/Character", DoNotGenerateAcw = true)]
    public sealed class Character : Object
    {
        readonly char value;
        public Character (char value) { this.value = value; }
        public Character (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public char CharValue () { return value; }
        public override string ToString () { return value.ToString (); }
    }

    [Register ("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed partial class Class : Object
    {
        readonly Type type;
        public Class (Type type) { this.type = type; }
        public Class (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public string Name { get { return type == null ? null : type.FullName; } }
        public string SimpleName { get { return type == null ? null : type.Name; } }
        public static Class FromType (Type type) { return new Class (type); }
        public override string ToString () { return "class " + Name; }
    }

    [Register ("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
        public virtual string Name () { return null; }
        public virtual int Ordinal () { return 0; }
    }

    [Register ("java/lang/Iterable", "", "Java.Lang.IIterableInvoker")]
    public interface IIterable : IJavaObject, IJavaPeerable
    {
    }

    [Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));
        IntPtr handle;
        readonly string message;

        public Throwable () { }
        public Throwable (string message) : base (message) { this.message = message; }
        public Throwable (string message, Throwable cause) : base (message, cause) { this.message = message; }
        public Throwable (Throwable cause) : base (cause == null ? null : cause.Message, cause) { }
        protected Throwable (IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }

        public IntPtr Handle { get { return handle; } }
        public JniObjectReference PeerReference { get { return new JniObjectReference (handle); } }
        public virtual JniPeerMembers JniPeerMembers { get { return _members; } }
        protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }
        protected virtual Type ThresholdType { get { return typeof (Throwable); } }
        public virtual Throwable Cause { get { return InnerException as Throwable; } }

        protected void SetHandle (IntPtr value, JniHandleOwnership transfer) { handle = value; }

        public static Throwable FromException (System.Exception e)
        {
            return e as Throwable ?? new Throwable (e.Message);
        }

        public void Dispose () { Dispose (true); }
        protected virtual void Dispose (bool disposing) { }
    }

    [Register ("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception () { }
        public Exception (string message) : base (message) { }
        public Exception (string message, Throwable cause) : base (message, cause) { }
        public Exception (Throwable cause) : base (cause) { }
        protected Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException () { }
        public RuntimeException (string message) : base (message) { }
        public RuntimeException (string message, Throwable cause) : base (message, cause) { }
        public RuntimeException (Throwable cause) : base (cause) { }
        protected RuntimeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException () { }
        public IllegalStateException (string message) : base (message) { }
        protected IllegalStateException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException () { }
        public IllegalArgumentException (string message) : base (message) { }
        protected IllegalArgumentException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Java.Lang.Annotation
{
    [Register ("java/lang/annotation/Annotation", "", "Java.Lang.Annotation.IAnnotationInvoker")]
    public interface IAnnotation : IJavaObject, IJavaPeerable
    {
    }
}

namespace Java.IO
{
    [Register ("java/io/IOException", DoNotGenerateAcw = true)]
    public class IOException : Java.Lang.Exception
    {
        public IOException () { }
        public IOException (string message) : base (message) { }
        protected IOException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
