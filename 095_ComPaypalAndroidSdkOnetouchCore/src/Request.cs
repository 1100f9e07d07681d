using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Paypal.Android.Sdk.Onetouch.Core.Base;
using Com.Paypal.Android.Sdk.Onetouch.Core.Config;
using Com.Paypal.Android.Sdk.Onetouch.Core.Enums;
using Com.Paypal.Android.Sdk.Onetouch.Core.Fpti;

namespace Com.Paypal.Android.Sdk.Onetouch.Core
{
    /// <summary>
    /// Binds the abstract Java class com.paypal.android.sdk.onetouch.core.Request, the base of
    /// CheckoutRequest and AuthorizationRequest; RequestInvoker wraps a Java instance of it.
    /// </summary>
    [Register ("com/paypal/android/sdk/onetouch/core/Request", DoNotGenerateAcw = true)]
    public abstract partial class Request : Java.Lang.Object, IParcelable
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/Request", ref java_class_handle);
            }
        }

        protected Request ()
        {
        }

        protected Request (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public abstract Recipe GetBrowserSwitchRecipe (OtcConfiguration config);
        public abstract string GetBrowserSwitchUrl (Context context, OtcConfiguration config);
        public abstract Recipe GetRecipeToExecute (Context context, OtcConfiguration config);
        public abstract Result ParseBrowserResponse (ContextInspector contextInspector, global::Android.Net.Uri uri);
        public abstract void TrackFpti (Context context, TrackingPoint trackingPoint, Protocol protocol);
        public abstract bool ValidateV1V2Response (ContextInspector contextInspector, Bundle extras);

        public virtual int DescribeContents () { return 0; }
        public virtual void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
    }
}
