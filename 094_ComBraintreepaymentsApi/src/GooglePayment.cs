/*
 * Binds a Java class with four static entry points called over JNI. Each one takes a fragment plus
 * one other object and returns void. Each resolves its static method ID from the shared class_ref
 * on first use. One entry point takes a PaymentData from the Android.Gms.Wallet bindings, so this
 * wrapper relies on those bindings.
 */
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePayment']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/GooglePayment", DoNotGenerateAcw=true)]
	public partial class GooglePayment : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference. class_ref fills it on the first lookup and reuses it
		/// afterward.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/GooglePayment", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper binds. ThresholdType does
		/// the same for the managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GooglePayment); }
		}

		/// <summary>
		/// Wraps an existing Java object handle under the given ownership mode.
		/// </summary>
		protected GooglePayment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePayment']/constructor[@name='GooglePayment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public GooglePayment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created from its own type and signature, not from
				// GooglePayment's constructor ID.
				if (GetType () != typeof (GooglePayment)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is resolved once. SetHandle must take ownership of the new
				// reference before FinishCreateInstance runs.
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
		/// ID for getTokenizationParameters. It stays zero until the first call resolves it with
		/// the fragment-and-listener signature.
		/// </summary>
		static IntPtr id_getTokenizationParameters_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_TokenizationParametersListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePayment']/method[@name='getTokenizationParameters' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.interfaces.TokenizationParametersListener']]"
		[global::Android.Runtime.Register ("getTokenizationParameters", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/TokenizationParametersListener;)V", "")]
		public static void GetTokenizationParameters (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Interfaces.ITokenizationParametersListener listener)
		{
			if (id_getTokenizationParameters_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_TokenizationParametersListener_ == IntPtr.Zero)
				id_getTokenizationParameters_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_TokenizationParametersListener_ = JNIEnv.GetStaticMethodID (class_ref, "getTokenizationParameters", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/TokenizationParametersListener;)V");
			unsafe {
				// The fragment comes first and the listener second, as in the JNI signature.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (fragment);
				__args [1] = new JValue (listener);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_getTokenizationParameters_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_TokenizationParametersListener_, __args);
			}
			// Both wrappers must stay reachable while Java holds only their raw handles.
			GC.KeepAlive (fragment);
			GC.KeepAlive (listener);
		}

		/// <summary>
		/// ID for isReadyToPay. Its signature also takes a fragment and a listener, but of the
		/// response-listener type.
		/// </summary>
		static IntPtr id_isReadyToPay_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePayment']/method[@name='isReadyToPay' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.interfaces.BraintreeResponseListener']]"
		[global::Android.Runtime.Register ("isReadyToPay", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V", "")]
		public static void IsReadyToPay (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Interfaces.IBraintreeResponseListener listener)
		{
			if (id_isReadyToPay_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ == IntPtr.Zero)
				id_isReadyToPay_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ = JNIEnv.GetStaticMethodID (class_ref, "isReadyToPay", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V");
			unsafe {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (fragment);
				// The response listener takes the second argument slot.
				__args [1] = new JValue (listener);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_isReadyToPay_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_, __args);
			}
			// Keeps both wrappers alive until the static call returns.
			GC.KeepAlive (fragment);
			GC.KeepAlive (listener);
		}

		/// <summary>
		/// ID for requestPayment, which takes a fragment and a payment request model.
		/// </summary>
		static IntPtr id_requestPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_GooglePaymentRequest_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePayment']/method[@name='requestPayment' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.GooglePaymentRequest']]"
		[global::Android.Runtime.Register ("requestPayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/GooglePaymentRequest;)V", "")]
		public static void RequestPayment (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.GooglePaymentRequest request)
		{
			if (id_requestPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_GooglePaymentRequest_ == IntPtr.Zero)
				id_requestPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_GooglePaymentRequest_ = JNIEnv.GetStaticMethodID (class_ref, "requestPayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/GooglePaymentRequest;)V");
			unsafe {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (fragment);
				// The request wrapper is passed after the fragment, following the signature.
				__args [1] = new JValue (request);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_requestPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_GooglePaymentRequest_, __args);
			}
			// Neither wrapper may be collected before the Java call has finished using its handle.
			GC.KeepAlive (fragment);
			GC.KeepAlive (request);
		}

		/// <summary>
		/// ID for tokenize. Its signature names the wallet PaymentData class, so the second
		/// argument must wrap that Java type.
		/// </summary>
		static IntPtr id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_google_android_gms_wallet_PaymentData_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePayment']/method[@name='tokenize' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.google.android.gms.wallet.PaymentData']]"
		[global::Android.Runtime.Register ("tokenize", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/google/android/gms/wallet/PaymentData;)V", "")]
		public static void Tokenize (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Android.Gms.Wallet.PaymentData paymentData)
		{
			if (id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_google_android_gms_wallet_PaymentData_ == IntPtr.Zero)
				id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_google_android_gms_wallet_PaymentData_ = JNIEnv.GetStaticMethodID (class_ref, "tokenize", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/google/android/gms/wallet/PaymentData;)V");
			unsafe {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (fragment);
				// The PaymentData handle fills the second slot, after the fragment.
				__args [1] = new JValue (paymentData);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_google_android_gms_wallet_PaymentData_, __args);
			}
			// Keeps the fragment and the PaymentData wrappers alive until the call returns.
			GC.KeepAlive (fragment);
			GC.KeepAlive (paymentData);
		}
	}
}
