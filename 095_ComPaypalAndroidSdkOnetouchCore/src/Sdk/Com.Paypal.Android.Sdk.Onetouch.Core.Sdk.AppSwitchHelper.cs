/*
 * Lets managed code call four static Java helpers through JNI. CreateBaseIntent turns an action
 * and a package name into an Intent. GetAppSwitchIntent builds an Intent from a ContextInspector,
 * ConfigManager, Request and Recipe. IsSignatureValid checks a package against a Context, and
 * ParseAppSwitchResponse turns an Intent back into a Result for a Request. Each method looks up
 * its Java method ID once and keeps it in a static field, packs the arguments into a
 * stack-allocated JValue array, and calls through the class reference that class_ref resolves and
 * caches. This code does not enforce any order of calls.
 */
using Android.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Sdk {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='AppSwitchHelper']"
	[Register ("com/paypal/android/sdk/onetouch/core/sdk/AppSwitchHelper", DoNotGenerateAcw=true)]
	public class AppSwitchHelper : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference after FindClass has resolved it; zero means it has not
		/// been looked up yet. The new modifier hides the base field of the same name, so this
		/// wrapper keeps its own class handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The first access resolves the class by its JNI name and stores it in java_class_handle;
		/// later accesses reuse that handle, so every member below shares a single lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/sdk/AppSwitchHelper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports to the Java.Lang.Object base the Java class this wrapper binds, paired with
		/// ThresholdType below, so the base can tell this exact type apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AppSwitchHelper); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating an object; transfer says
		/// whether the new wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		protected AppSwitchHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='AppSwitchHelper']/constructor[@name='AppSwitchHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AppSwitchHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already bound to this peer, and creating
			// a second one would pair two Java objects with one managed object.
			if (Handle != IntPtr.Zero)
				return;

			try  {
				// For a managed subclass the Java object is created from the subclass's type, so
				// Java gets an instance of the subclass's own class rather than a plain instance
				// of this one.
				if (GetType () != typeof (AppSwitchHelper)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is fetched once and cached; if two threads race on the first
				// call, both store the same ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Handle is set between the start and finish calls, so the managed peer is already
				// bound when FinishCreateInstance completes construction; TransferLocalRef lets
				// the wrapper own the reference.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_createBaseIntent_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='AppSwitchHelper']/method[@name='createBaseIntent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("createBaseIntent", "(Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent CreateBaseIntent (string action, string packageName)
		{
			// The first call caches the static method ID; every later call skips the lookup. The
			// same pattern guards each method below.
			if (id_createBaseIntent_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_createBaseIntent_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "createBaseIntent", "(Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;");
			// Both strings become new Java local references. The finally block deletes them
			// whether the call returns or throws, so repeated calls do not fill the local
			// reference table.
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_packageName = JNIEnv.NewString (packageName);
			try {
				// The two slots follow the JNI signature's parameter order, action first and
				// packageName second; swapping them would silently pass the wrong strings.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_action);
				__args [1] = new JValue (native_packageName);
				// With TransferLocalRef, the Intent wrapper adopts the returned local reference
				// and becomes responsible for releasing it.
				var __rm = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createBaseIntent_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_action);
				JNIEnv.DeleteLocalRef (native_packageName);
			}
		}

		static IntPtr id_getAppSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_Lcom_paypal_android_sdk_onetouch_core_config_Recipe_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='AppSwitchHelper']/method[@name='getAppSwitchIntent' and count(parameter)=4 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.config.ConfigManager'] and parameter[3][@type='com.paypal.android.sdk.onetouch.core.Request'] and parameter[4][@type='com.paypal.android.sdk.onetouch.core.config.Recipe']]"
		[Register ("getAppSwitchIntent", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/config/ConfigManager;Lcom/paypal/android/sdk/onetouch/core/Request;Lcom/paypal/android/sdk/onetouch/core/config/Recipe;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetAppSwitchIntent (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigManager configManager, global::Com.Paypal.Android.Sdk.Onetouch.Core.Request request, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe recipe)
		{
			// The four wrappers are passed by their existing handles. No new local references are
			// made, so the finally block below only keeps the wrappers alive and deletes nothing.
			if (id_getAppSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_Lcom_paypal_android_sdk_onetouch_core_config_Recipe_ == IntPtr.Zero)
				id_getAppSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_Lcom_paypal_android_sdk_onetouch_core_config_Recipe_ = JNIEnv.GetStaticMethodID (class_ref, "getAppSwitchIntent", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/config/ConfigManager;Lcom/paypal/android/sdk/onetouch/core/Request;Lcom/paypal/android/sdk/onetouch/core/config/Recipe;)Landroid/content/Intent;");
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (contextInspector);
				__args [1] = new JValue (configManager);
				__args [2] = new JValue (request);
				__args [3] = new JValue (recipe);
				var __rm = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppSwitchIntent_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_config_ConfigManager_Lcom_paypal_android_sdk_onetouch_core_Request_Lcom_paypal_android_sdk_onetouch_core_config_Recipe_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// KeepAlive keeps each argument wrapper reachable until the Java call has
				// returned. Without it, the collector could finalize a wrapper and release its
				// handle while Java is still using it.
				GC.KeepAlive (contextInspector);
				GC.KeepAlive (configManager);
				GC.KeepAlive (request);
				GC.KeepAlive (recipe);
			}
		}

		static IntPtr id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='AppSwitchHelper']/method[@name='isSignatureValid' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("isSignatureValid", "(Landroid/content/Context;Ljava/lang/String;)Z", "")]
		public static unsafe bool IsSignatureValid (global::Android.Content.Context context, string packageName)
		{
			// Takes a Context and a package name and returns the boolean from the Java side
			// unchanged.
			if (id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isSignatureValid", "(Landroid/content/Context;Ljava/lang/String;)Z");
			IntPtr native_packageName = JNIEnv.NewString (packageName);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_packageName);
				// A Java boolean comes back as a plain value, so there is no reference to adopt or
				// release.
				var __rm = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_, __args);
				return __rm;
			} finally {
				// Only packageName needed a new local reference; context was passed by its own
				// handle and only has to stay alive until the call ends.
				JNIEnv.DeleteLocalRef (native_packageName);
				GC.KeepAlive (context);
			}
		}

		static IntPtr id_parseAppSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='AppSwitchHelper']/method[@name='parseAppSwitchResponse' and count(parameter)=3 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.Request'] and parameter[3][@type='android.content.Intent']]"
		[Register ("parseAppSwitchResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/Request;Landroid/content/Intent;)Lcom/paypal/android/sdk/onetouch/core/Result;", "")]
		public static unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Result ParseAppSwitchResponse (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Com.Paypal.Android.Sdk.Onetouch.Core.Request request, global::Android.Content.Intent data)
		{
			// Takes the Intent to parse as data, together with the Request and ContextInspector,
			// and returns the wrapped Result.
			if (id_parseAppSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_content_Intent_ == IntPtr.Zero)
				id_parseAppSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "parseAppSwitchResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/Request;Landroid/content/Intent;)Lcom/paypal/android/sdk/onetouch/core/Result;");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (contextInspector);
				__args [1] = new JValue (request);
				__args [2] = new JValue (data);
				// The returned Result reference is adopted by its wrapper, in the same way as the
				// Intent returned by the methods above.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parseAppSwitchResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_Request_Landroid_content_Intent_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				GC.KeepAlive (contextInspector);
				GC.KeepAlive (request);
				GC.KeepAlive (data);
			}
		}

	}
}
