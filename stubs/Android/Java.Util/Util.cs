// Stand-in for Mono.Android's java.util, java.text, java.security and org.json types that the
// project names. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Util
{
    [Register ("java/util/Date", DoNotGenerateAcw = true)]
    public partial class Date : Java.Lang.Object
    {
        public Date ()
            : this (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ())
        {
        }

        public Date (long milliseconds)
        {
            Time = milliseconds;
        }

        protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual long Time { get; set; }
    }

    [Register ("java/util/EnumSet", DoNotGenerateAcw = true)]
    public abstract partial class EnumSet : Java.Lang.Object
    {
        protected EnumSet (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Java.Text
{
    [Register ("java/text/NumberFormat", DoNotGenerateAcw = true)]
    public abstract partial class NumberFormat : Java.Lang.Object
    {
        protected NumberFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Java.Security.Cert
{
    [Register ("java/security/cert/Certificate", DoNotGenerateAcw = true)]
    public abstract partial class Certificate : Java.Lang.Object
    {
        protected Certificate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("java/security/cert/X509Certificate", DoNotGenerateAcw = true)]
    public abstract partial class X509Certificate : Certificate
    {
        protected X509Certificate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Org.Json
{
    [Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
    public partial class JSONObject : Java.Lang.Object
    {
        public JSONObject ()
        {
        }

        protected JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
