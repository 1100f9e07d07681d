/*
 * Wraps a Java Recipe object whose runtime class has no managed binding, so its getThis method can
 * be called through JNI.
 */
using System;
using Android.Runtime;
using JavaObject = Java.Lang.Object;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Config
{
    [Register("com/paypal/android/sdk/onetouch/core/config/Recipe", DoNotGenerateAcw = true)]
    internal class RecipeInvoker : Recipe
    {
        /// <summary>
        /// Cached JNI method ID for getThis, resolved on first use and reused afterwards.
        /// </summary>
        static IntPtr id_getThis;
        
        public RecipeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }
        
        protected override Type ThresholdType {
            get { return typeof (RecipeInvoker); }
        }
                    
        protected override JavaObject RawThis {
            [Register ("getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetThisHandler")]
            get {
                // The lookup runs only while the cache is still zero, so the method is normally
                // resolved once.
                if (id_getThis == IntPtr.Zero)
                    id_getThis = JNIEnv.GetMethodID (class_ref, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
                // TransferLocalRef hands the returned local reference to the managed wrapper,
                // which then owns it.
                return JavaObject.GetObject<JavaObject>(JNIEnv.CallObjectMethod(Handle, id_getThis), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
