// Stand-in for Mono.Android's Android.OS types that the project names: Bundle (keyed values),
// Parcel and IParcelable. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register ("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed partial class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object> ();

        public Bundle ()
        {
        }

        public Bundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public ICollection<string> KeySet () { return values.Keys; }
        public bool ContainsKey (string key) { return values.ContainsKey (key); }
        public void Remove (string key) { values.Remove (key); }
        public bool IsEmpty { get { return values.Count == 0; } }
        public int Size () { return values.Count; }

        public void PutString (string key, string value) { values [key] = value; }
        public string GetString (string key) { return Get<string> (key, null); }
        public string GetString (string key, string defaultValue) { return Get (key, defaultValue); }

        public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
        public int DescribeContents () { return 0; }

        T Get<T> (string key, T defaultValue)
        {
            object value;
            return key != null && values.TryGetValue (key, out value) && value is T ? (T) value : defaultValue;
        }
    }

    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    [Register ("android/os/Parcel", DoNotGenerateAcw = true)]
    public sealed partial class Parcel : Java.Lang.Object
    {
        public Parcel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public partial interface IParcelable : IJavaObject, Java.Interop.IJavaPeerable
    {
        int DescribeContents ();
        void WriteToParcel (Parcel dest, ParcelableWriteFlags flags);
    }

    [Register ("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
    public partial interface IParcelableCreator : IJavaObject, Java.Interop.IJavaPeerable
    {
        Java.Lang.Object CreateFromParcel (Parcel source);
        Java.Lang.Object[] NewArray (int size);
    }
}
