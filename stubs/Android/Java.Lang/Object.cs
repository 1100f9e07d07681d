// Stand-in for Mono.Android's Java.Lang.Object, the base of every bound Java type. The object is a
// plain C# object here: no Java peer is made, Handle stays as the binding code sets it (empty), and
// GetObject on a handle finds no peer (null).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register ("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

        IntPtr handle;

        public Object ()
        {
        }

        public Object (IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle (handle, transfer);
        }

        public IntPtr Handle { get { return handle; } }

        public JniObjectReference PeerReference { get { return new JniObjectReference (handle); } }

        public virtual JniPeerMembers JniPeerMembers { get { return _members; } }

        protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }

        protected virtual Type ThresholdType { get { return typeof (Object); } }

        protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
        }

        public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer)
            where T : class
        {
            return null;
        }

        public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
            where T : class
        {
            return null;
        }

        public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            return null;
        }

        public Class Class { get { return new Class (GetType ()); } }

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
        }

        public static implicit operator Object (bool value) { return new Boolean (value); }
        public static implicit operator Object (int value) { return new Integer (value); }
        public static implicit operator Object (long value) { return new Long (value); }
        public static implicit operator Object (double value) { return new Double (value); }
        public static implicit operator Object (float value) { return new Float (value); }
        public static implicit operator Object (string value) { return value == null ? null : new String (value); }

        public static explicit operator bool (Object value) { return ((Boolean) value).BooleanValue (); }
        public static explicit operator int (Object value) { return ((Integer) value).IntValue (); }
        public static explicit operator int? (Object value) { return value == null ? null : (int) value; }
        public static explicit operator long (Object value) { return ((Long) value).LongValue (); }
        public static explicit operator double (Object value) { return ((Double) value).DoubleValue (); }
        public static explicit operator float (Object value) { return ((Float) value).FloatValue (); }
        public static explicit operator string (Object value) { return value == null ? null : value.ToString (); }
    }
}
