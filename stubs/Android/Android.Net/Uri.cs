// Stand-in for Mono.Android's Android.Net.Uri: a parsed URI string. Only the members that the
// project's files call.
using System;
using Android.Runtime;

namespace Android.Net
{
    [Register ("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract partial class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        protected Uri ()
        {
        }

        protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public static Uri Parse (string uriString)
        {
            return uriString == null ? null : new StringUri (uriString);
        }

        public int DescribeContents () { return 0; }
        public void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) { }

        sealed class StringUri : Uri
        {
            readonly string text;

            public StringUri (string text)
            {
                this.text = text;
            }

            public override string ToString () { return text; }
        }
    }
}
