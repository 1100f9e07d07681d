/*
 * Lets managed code call two static Java helpers through JNI. GetBrowserSwitchIntent turns a
 * ContextInspector, ConfigManager and Request into an Intent. ParseBrowserSwitchResponse takes a
 * ContextInspector, Request and Uri and returns a Result. Both methods cache their Java method IDs
 * in static fields, pass their wrapper arguments by handle in a stack-allocated JValue array, and
 * adopt the returned local reference through GetObject. The shared class reference comes from
 * class_ref, which looks the class up once.
 */
using Android.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Sdk {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='BrowserSwitchHelper']"
	[Register ("com/paypal/android/sdk/onetouch/core/sdk/BrowserSwitchHelper", DoNotGenerateAcw=true)]
	public class BrowserSwitchHelper : global::Java.Lang.Object {
		/// <summary>
		/// Caches the resolved Java class reference; it stays zero until class_ref is first read,
		/// and it hides the base field of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on first use and returns the cached handle afterwards,
		/// so the constructor and both methods share one lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/sdk/BrowserSwitchHelper", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for, so it can tell this exact type apart from
		/// subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BrowserSwitchHelper); }
		}

		/// <summary>
		/// Binds a wrapper to a Java reference that already exists; transfer decides whether the
		/// wrapper now owns that reference.
		/// </summary>
		protected BrowserSwitchHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='BrowserSwitchHelper']/constructor[@name='BrowserSwitchHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BrowserSwitchHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance is already bound to this peer, the constructor stops here instead
			// of creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try  {
				// A managed subclass gets its Java object created from its own type, not from this
				// class's cached constructor ID.
				if (GetType () != typeof (BrowserSwitchHelper)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The no-argument constructor ID is cached on first use; concurrent first calls
				// store the same value.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The handle is adopted before FinishCreateInstance runs, so the peer is bound
				// when construction completes.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_getBrowserSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='BrowserSwitchHelper']/method[@name='getBrowserSwitchIntent' and count(parameter)=3 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.config.ConfigManager'] and parameter[3][@type='com.paypal.android.sdk.onetouch.core.Request']]"
		[Register ("getBrowserSwitchIntent", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/config/ConfigManager;Lcom/paypal/android/sdk/onetouch/core/Request;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetBrowserSwitchIntent (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigManager configManager, global::Com.Paypal.Android.Sdk.Onetouch.Core.Request request)
		{
			// The method ID is looked up once by name and JNI signature; a mismatch with the Java
			// method would fail here, at the first call.
			if (id_getBrowserSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_ == IntPtr.Zero)
				id_getBrowserSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_ = JNIEnv.GetStaticMethodID (class_ref, "getBrowserSwitchIntent", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/config/ConfigManager;Lcom/paypal/android/sdk/onetouch/core/Request;)Landroid/content/Intent;");
			try {
				// The three slots must follow the signature's order: contextInspector, then
				// configManager, then request.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (contextInspector);
				__args [1] = new JValue (configManager);
				__args [2] = new JValue (request);
				// The Intent wrapper takes ownership of the returned local reference because of
				// TransferLocalRef.
				var __rm = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getBrowserSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// These wrappers are kept reachable until the call returns, so their handles
				// cannot be released while Java reads them. Nothing is deleted here because no new
				// references were made.
				GC.KeepAlive (contextInspector);
				GC.KeepAlive (configManager);
				GC.KeepAlive (request);
			}
		}

		static IntPtr id_parseBrowserSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_net_Uri_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='BrowserSwitchHelper']/method[@name='parseBrowserSwitchResponse' and count(parameter)=3 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.Request'] and parameter[3][@type='android.net.Uri']]"
		[Register ("parseBrowserSwitchResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/Request;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;", "")]
		public static unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Result ParseBrowserSwitchResponse (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Com.Paypal.Android.Sdk.Onetouch.Core.Request request, global::Android.Net.Uri uri)
		{
			// Same caching as above, keyed to the signature that takes a Uri as its third
			// parameter and returns a Result.
			if (id_parseBrowserSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_net_Uri_ == IntPtr.Zero)
				id_parseBrowserSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_net_Uri_ = JNIEnv.GetStaticMethodID (class_ref, "parseBrowserSwitchResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/Request;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (contextInspector);
				__args [1] = new JValue (request);
				// The Uri is passed by its existing handle, like the other two arguments, so only
				// KeepAlive is needed afterwards.
				__args [2] = new JValue (uri);
				// The Result wrapper adopts the returned local reference.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parseBrowserSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_net_Uri_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				GC.KeepAlive (contextInspector);
				GC.KeepAlive (request);
				GC.KeepAlive (uri);
			}
		}

	}
}
