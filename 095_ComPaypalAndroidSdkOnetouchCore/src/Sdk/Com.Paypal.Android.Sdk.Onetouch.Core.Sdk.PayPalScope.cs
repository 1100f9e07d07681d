/*
 * Exposes a Java enum to managed code. Each static property reads one enum constant through JNI,
 * ScopeUri reads a string from a given constant, and ValueOf and Values look constants up by name
 * or list them. Every member caches its JNI field or method ID in a static field on first use, and
 * all of them share the class reference that class_ref resolves once. Constants are never
 * constructed from managed code; they always come from Java and are wrapped through GetObject.
 */
using Android.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Sdk {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/sdk/PayPalScope", DoNotGenerateAcw=true)]
	public sealed class PayPalScope : global::Java.Lang.Enum {

		/// <summary>
		/// Holds the JNI field ID for ADDRESS. It is zero until Address is first read, then reused
		/// on every later read.
		/// </summary>
		static IntPtr ADDRESS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='ADDRESS']"
		[global::Android.Runtime.Register ("ADDRESS")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope Address {
			// Each read fetches the static field again and wraps the returned local reference;
			// only the field ID is cached, not the constant itself.
			get {
				if (ADDRESS_jfieldId == IntPtr.Zero)
					ADDRESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADDRESS", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ADDRESS_jfieldId);
				// TransferLocalRef gives the wrapper ownership of the local reference returned by
				// GetStaticObjectField.
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr EMAIL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='EMAIL']"
		[global::Android.Runtime.Register ("EMAIL")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope Email {
			get {
				// Same pattern as Address: the first read caches the field ID for EMAIL, and every
				// read fetches the current field value.
				if (EMAIL_jfieldId == IntPtr.Zero)
					EMAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EMAIL", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EMAIL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr FUTURE_PAYMENTS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='FUTURE_PAYMENTS']"
		[global::Android.Runtime.Register ("FUTURE_PAYMENTS")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope FuturePayments {
			get {
				// The name and the type signature must both match the Java field exactly; the
				// lookup happens only on the first read of FuturePayments.
				if (FUTURE_PAYMENTS_jfieldId == IntPtr.Zero)
					FUTURE_PAYMENTS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FUTURE_PAYMENTS", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FUTURE_PAYMENTS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr OPENID_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='OPENID']"
		[global::Android.Runtime.Register ("OPENID")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope Openid {
			get {
				// The OPENID field ID is cached here on first access.
				if (OPENID_jfieldId == IntPtr.Zero)
					OPENID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPENID", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OPENID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PAYPAL_ATTRIBUTES_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='PAYPAL_ATTRIBUTES']"
		[global::Android.Runtime.Register ("PAYPAL_ATTRIBUTES")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope PaypalAttributes {
			get {
				// The PAYPAL_ATTRIBUTES field ID is looked up once; later reads go straight to
				// GetStaticObjectField.
				if (PAYPAL_ATTRIBUTES_jfieldId == IntPtr.Zero)
					PAYPAL_ATTRIBUTES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PAYPAL_ATTRIBUTES", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PAYPAL_ATTRIBUTES_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PHONE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='PHONE']"
		[global::Android.Runtime.Register ("PHONE")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope Phone {
			get {
				// The PHONE field ID is cached on first access, like the constants above.
				if (PHONE_jfieldId == IntPtr.Zero)
					PHONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PHONE", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PHONE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PROFILE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/field[@name='PROFILE']"
		[global::Android.Runtime.Register ("PROFILE")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope Profile {
			get {
				// The PROFILE field ID is cached on first access, like the other six constants.
				if (PROFILE_jfieldId == IntPtr.Zero)
					PROFILE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PROFILE", "Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PROFILE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// This is read by every property above even though it is declared after them; as a static
		/// IntPtr it starts at zero, so its position does not matter.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the enum class on first use and then returns the cached handle, so all the
		/// field and method lookups in this class share one reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/sdk/PayPalScope", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the enum's Java class and, below, its managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PayPalScope); }
		}

		/// <summary>
		/// Internal, so no caller outside this assembly can create a constant. Constants reach
		/// managed code only as wrappers around references that Java returns.
		/// </summary>
		internal PayPalScope (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the instance method ID for getScopeUri, which is shared by every constant.
		/// </summary>
		static IntPtr id_getScopeUri;
		public string ScopeUri {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/method[@name='getScopeUri' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getScopeUri", "()Ljava/lang/String;", "GetGetScopeUriHandler")]
			get {
				// The ID is looked up once on the class; the call below then runs it against this
				// constant's Handle.
				if (id_getScopeUri == IntPtr.Zero)
					id_getScopeUri = JNIEnv.GetMethodID (class_ref, "getScopeUri", "()Ljava/lang/String;");
				// GetString converts the returned Java string to a managed string and, through
				// TransferLocalRef, releases the local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getScopeUri), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;", "")]
		public static unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope ValueOf (string name)
		{
			// Caches the static valueOf ID. For a name that matches no constant, the Java valueOf
			// throws, and that exception comes out of the call below.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
			// The name becomes a Java local reference, which the finally block deletes whether or
			// not valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// On success, the matching constant's reference is wrapped and owned by the
				// returned object.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.sdk']/class[@name='PayPalScope']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;", "")]
		public static unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope[] Values ()
		{
			// The values ID is cached on first call; the method takes no arguments, so no JValue
			// array is needed.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/paypal/android/sdk/onetouch/core/sdk/PayPalScope;");
			// GetArray copies the returned Java array into a managed PayPalScope array, wrapping
			// each element and releasing the array's local reference through TransferLocalRef.
			return (global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Paypal.Android.Sdk.Onetouch.Core.Sdk.PayPalScope));
		}

	}
}
