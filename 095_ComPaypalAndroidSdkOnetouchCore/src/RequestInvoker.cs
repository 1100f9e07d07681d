/*
 * Lets managed code call the six overridable methods of the Java Request class on an existing Java
 * object, forwarding each one over JNI to the Java method of the same name. Every method follows
 * the same sequence. On first use it looks up and caches the Java method ID. It then packs the
 * arguments into a stack-allocated JValue array and makes a virtual call on Handle. It wraps or
 * converts the returned value. Finally it keeps the managed arguments reachable until the call has
 * returned. The static ID fields are shared by all instances and are filled lazily, so no setup
 * call is needed.
 */
using System;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core {
	/// <summary>
	/// No Java wrapper class is generated for this type, and its only constructor takes an existing
	/// handle, so an instance can only stand for a Java object created elsewhere.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/paypal/android/sdk/onetouch/core/Request", DoNotGenerateAcw=true)]
	internal class RequestInvoker : Request {
		/// <summary>
		/// Adopts an existing Java reference; transfer says whether this wrapper takes ownership of
		/// that reference and later releases it, or leaves it with the caller.
		/// </summary>
		public RequestInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Java.Lang.Object compares the runtime type against this value when deciding how to
		/// dispatch, so returning RequestInvoker makes the invoker itself count as the bound type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (RequestInvoker); }
		}

		/// <summary>
		/// Shared by all instances and zero until the first call; after the first lookup every
		/// later call reuses the same method ID.
		/// </summary>
		static IntPtr id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		[global::Android.Runtime.RegisterAttribute ("getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe GetBrowserSwitchRecipe (global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration p0)
		{
			// The name and JNI signature must match the Java method exactly, or GetMethodID fails
			// instead of returning an ID.
			if (id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __ret;
			// The argument block lives on this stack frame and is gone when the method returns,
			// which is enough because the JNI call finishes before then.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallObjectMethod dispatches virtually, so a Java subclass override runs.
			// TransferLocalRef hands the returned local reference to GetObject, which takes it
			// over, and a Java null comes back as null.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallObjectMethod  (Handle, id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
			// Keeps p0's managed wrapper reachable until after the JNI call, so the garbage
			// collector cannot finalize it and free its Java handle while Java is still using it.
			GC.KeepAlive (p0);
			return __ret;
		}

		static IntPtr id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		[global::Android.Runtime.RegisterAttribute ("getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;", "GetGetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override unsafe string GetBrowserSwitchUrl (global::Android.Content.Context p0, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration p1)
		{
			if (id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;");
			string __ret;
			// Two slots, filled in the same order as the parameters in the Java signature: Context
			// first, then the configuration.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// GetString copies the returned java.lang.String into a managed string and, with
			// TransferLocalRef, releases the Java local reference afterwards.
			__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		[global::Android.Runtime.RegisterAttribute ("getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe GetRecipeToExecute (global::Android.Content.Context p0, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration p1)
		{
			if (id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __ret;
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The same argument pair as GetBrowserSwitchUrl, but the result is wrapped as a Recipe
			// peer instead of being converted to a string.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallObjectMethod  (Handle, id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
		[global::Android.Runtime.RegisterAttribute ("parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;", "GetParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_Handler")]
		public override unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Result ParseBrowserResponse (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector p0, global::Android.Net.Uri p1)
		{
			if (id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ == IntPtr.Zero)
				id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;");
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Result __ret;
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Result reference is wrapped through Result's internal handle
			// constructor, and this wrapper takes over the local reference.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallObjectMethod  (Handle, id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		[global::Android.Runtime.RegisterAttribute ("trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V", "GetTrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler")]
		public override unsafe void TrackFpti (global::Android.Content.Context p0, global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint p1, global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol p2)
		{
			if (id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == IntPtr.Zero)
				id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNIEnv.GetMethodID (class_ref, "trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V");
			// Three slots: a Context, a TrackingPoint and a Protocol. The Protocol value is a Java
			// enum object, so it travels as an object reference like the other two.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// The Java method returns void, so nothing is wrapped and no returned reference needs
			// releasing.
			JNIEnv.CallVoidMethod  (Handle, id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_, __args);
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
		}

		static IntPtr id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
		[global::Android.Runtime.RegisterAttribute ("validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z", "GetValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_Handler")]
		public override unsafe bool ValidateV1V2Response (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector p0, global::Android.OS.Bundle p1)
		{
			if (id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ == IntPtr.Zero)
				id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z");
			bool __ret;
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The Java method returns the primitive boolean type (Z), which comes back as a plain
			// bool with no reference to release.
			__ret = JNIEnv.CallBooleanMethod  (Handle, id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_, __args);
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __ret;
		}

	}
}
