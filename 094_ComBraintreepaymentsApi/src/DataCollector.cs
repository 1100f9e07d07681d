/*
 * Binds a Java class whose static collectDeviceData overloads and getPayPalClientMetadataId are
 * called from C# over JNI. Each overload keeps its own static method ID in a separate field, named
 * after its parameter list, because JNI resolves a method by name plus signature. The four
 * overloads that return a Java string convert it to a managed string and are marked Obsolete. The
 * two that take a listener return void and are not marked. Overloads with a merchantId first
 * create a Java string and delete it in a finally block.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Braintreepayments.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/DataCollector", DoNotGenerateAcw=true)]
	public partial class DataCollector : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference shared by the constructor and every static call. class_ref
		/// fills it on first use.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/DataCollector", ref java_class_handle);
			}
		}

		/// <summary>
		/// These overrides report the bound Java class and managed type to the Java.Lang.Object
		/// base, so it can tell this exact type from a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DataCollector); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer mode says who owns the reference.
		/// </summary>
		protected DataCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/constructor[@name='DataCollector' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public DataCollector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java peer is already attached, so the constructor stops
			// here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets its Java object created from its own type and signature
				// rather than from DataCollector's constructor ID.
				if (GetType () != typeof (DataCollector)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is resolved only while it is still zero. SetHandle then owns
				// the new local reference before FinishCreateInstance completes construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// There are six collectDeviceData overloads, and each needs its own ID field because they
		/// differ only in signature. This one takes a Context and a fragment and returns a Java
		/// string.
		/// </summary>
		static IntPtr id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='collectDeviceData' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.braintreepayments.api.BraintreeFragment']]"
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("collectDeviceData", "(Landroid/content/Context;Lcom/braintreepayments/api/BraintreeFragment;)Ljava/lang/String;", "")]
		public static string CollectDeviceData (global::Android.Content.Context context, global::Com.Braintreepayments.Api.BraintreeFragment fragment)
		{
			// Resolved on the first call only. Later calls skip the lookup because the field is
			// nonzero.
			if (id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_ == IntPtr.Zero)
				id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_ = JNIEnv.GetStaticMethodID (class_ref, "collectDeviceData", "(Landroid/content/Context;Lcom/braintreepayments/api/BraintreeFragment;)Ljava/lang/String;");
			// Declared outside the unsafe block so the value can be returned after the keep-alive
			// calls.
			string __ret;
			unsafe {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (fragment);
				// CallStaticObjectMethod returns a local reference to the Java string. GetString
				// converts it to a managed string, and with TransferLocalRef it takes that
				// reference over so it gets released.
				var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_, __args);
				__ret = JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
			}
			// The wrappers must outlive the call, because only their raw handles were placed in
			// __args.
			GC.KeepAlive (context);
			GC.KeepAlive (fragment);
			return __ret;
		}

		/// <summary>
		/// ID for the three-argument overload, which adds a merchant string after the fragment.
		/// </summary>
		static IntPtr id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='collectDeviceData' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[3][@type='java.lang.String']]"
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("collectDeviceData", "(Landroid/content/Context;Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static string CollectDeviceData (global::Android.Content.Context context, global::Com.Braintreepayments.Api.BraintreeFragment fragment, string merchantId)
		{
			if (id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_ == IntPtr.Zero)
				id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "collectDeviceData", "(Landroid/content/Context;Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;)Ljava/lang/String;");
			// merchantId has to become a Java string before it can go into a JValue. The local
			// reference created here belongs to this method. It is made before the try block, so
			// the finally block only ever deletes a reference that exists.
			IntPtr native_merchantId = JNIEnv.NewString (merchantId);
			try {
				unsafe {
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [3];
					__args [0] = new JValue (context);
					__args [1] = new JValue (fragment);
					// The Java string handle goes in third, matching the position of String in the
					// signature.
					__args [2] = new JValue (native_merchantId);
					var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_collectDeviceData_Landroid_content_Context_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_, __args);
					// Returning from inside try still runs the finally block. The merchant string
					// is therefore deleted only after GetString has finished with the result.
					return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				// Deleting the local reference in finally releases it whether the Java call
				// returns normally or throws.
				JNIEnv.DeleteLocalRef (native_merchantId);
				GC.KeepAlive (context);
				GC.KeepAlive (fragment);
			}
		}

		/// <summary>
		/// ID for the overload that takes only a fragment and returns a Java string.
		/// </summary>
		static IntPtr id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='collectDeviceData' and count(parameter)=1 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment']]"
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;)Ljava/lang/String;", "")]
		public static string CollectDeviceData (global::Com.Braintreepayments.Api.BraintreeFragment fragment)
		{
			if (id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_ == IntPtr.Zero)
				id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_ = JNIEnv.GetStaticMethodID (class_ref, "collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;)Ljava/lang/String;");
			string __ret;
			unsafe {
				// One argument only. The array size must match the parameter count in the
				// signature.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (fragment);
				var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_, __args);
				__ret = JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
			}
			// Keeps the fragment wrapper alive until the Java call has returned and the string has
			// been converted.
			GC.KeepAlive (fragment);
			return __ret;
		}

		/// <summary>
		/// ID for the overload that takes a listener. It returns void, so no string conversion
		/// follows the call.
		/// </summary>
		static IntPtr id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='collectDeviceData' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.interfaces.BraintreeResponseListener']]"
		[global::Android.Runtime.Register ("collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V", "")]
		public static void CollectDeviceData (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Interfaces.IBraintreeResponseListener listener)
		{
			if (id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ == IntPtr.Zero)
				id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ = JNIEnv.GetStaticMethodID (class_ref, "collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V");
			unsafe {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (fragment);
				// The listener is wrapped in a JValue from its managed interface reference and
				// passed after the fragment, as the signature requires.
				__args [1] = new JValue (listener);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_, __args);
			}
			// Both wrappers stay reachable until the call returns, because Java receives only
			// their handles.
			GC.KeepAlive (fragment);
			GC.KeepAlive (listener);
		}

		/// <summary>
		/// ID for the fragment-and-merchant overload, which returns a Java string.
		/// </summary>
		static IntPtr id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='collectDeviceData' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='java.lang.String']]"
		[Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static string CollectDeviceData (global::Com.Braintreepayments.Api.BraintreeFragment fragment, string merchantId)
		{
			if (id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_ == IntPtr.Zero)
				id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;)Ljava/lang/String;");
			// Creates a local Java string that this method owns. It is freed in the finally block
			// below.
			IntPtr native_merchantId = JNIEnv.NewString (merchantId);
			try {
				unsafe {
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
					__args [0] = new JValue (fragment);
					// The merchant string's handle takes the second slot, after the fragment.
					__args [1] = new JValue (native_merchantId);
					var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_, __args);
					// The result is converted before the finally block deletes the merchant
					// string.
					return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
				}
			} finally {
				JNIEnv.DeleteLocalRef (native_merchantId);
				// Only the fragment needs keeping alive here. The merchant string is a raw Java
				// reference and is released on the line just above.
				GC.KeepAlive (fragment);
			}
		}

		/// <summary>
		/// ID for the three-argument listener overload. Like the other listener overload, it
		/// returns void.
		/// </summary>
		static IntPtr id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='collectDeviceData' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.braintreepayments.api.interfaces.BraintreeResponseListener']]"
		[global::Android.Runtime.Register ("collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V", "")]
		public static void CollectDeviceData (global::Com.Braintreepayments.Api.BraintreeFragment fragment, string merchantId, global::Com.Braintreepayments.Api.Interfaces.IBraintreeResponseListener listener)
		{
			if (id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ == IntPtr.Zero)
				id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ = JNIEnv.GetStaticMethodID (class_ref, "collectDeviceData", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V");
			// The Java string is created before the try block, so the cleanup in finally always
			// refers to a reference that exists.
			IntPtr native_merchantId = JNIEnv.NewString (merchantId);
			try {
				unsafe {
					global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [3];
					__args [0] = new JValue (fragment);
					// The merchant string sits between the fragment and the listener, matching the
					// signature order.
					__args [1] = new JValue (native_merchantId);
					__args [2] = new JValue (listener);
					JNIEnv.CallStaticVoidMethod  (class_ref, id_collectDeviceData_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_, __args);
				}
			} finally {
				// Releases the merchant string and keeps both managed wrappers alive, whether or
				// not the call threw.
				JNIEnv.DeleteLocalRef (native_merchantId);
				GC.KeepAlive (fragment);
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// ID for getPayPalClientMetadataId, whose only parameter is a Context.
		/// </summary>
		static IntPtr id_getPayPalClientMetadataId_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='DataCollector']/method[@name='getPayPalClientMetadataId' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getPayPalClientMetadataId", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static string GetPayPalClientMetadataId (global::Android.Content.Context context)
		{
			if (id_getPayPalClientMetadataId_Landroid_content_Context_ == IntPtr.Zero)
				id_getPayPalClientMetadataId_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getPayPalClientMetadataId", "(Landroid/content/Context;)Ljava/lang/String;");
			string __ret;
			unsafe {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (context);
				// The returned Java string is converted the same way as in the string-returning
				// collectDeviceData overloads. TransferLocalRef hands the local reference to
				// GetString.
				var __rm = JNIEnv.CallStaticObjectMethod  (class_ref, id_getPayPalClientMetadataId_Landroid_content_Context_, __args);
				__ret = JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
			}
			// Keeps the Context wrapper alive until after the call and the conversion are done.
			GC.KeepAlive (context);
			return __ret;
		}
	}
}
