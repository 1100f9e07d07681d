/*
 * Binds the Java class com.braintreepayments.api.PaymentMethod. Its two static
 * GetPaymentMethodNonces overloads call the Java method of the same name over JNI with a fragment,
 * and one of them also passes a bool defaultFirst. Neither returns a value to C#. Each overload
 * caches its own method ID and keeps the fragment alive until the call returns.
 */
using System;
using Android.Runtime;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;

namespace Com.Braintreepayments.Api
{
	/**
	 * Read stored payment methods for a customer.
	 *
	 * @see PaymentMethodNonce
	 */
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PaymentMethod']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/PaymentMethod", DoNotGenerateAcw=true)]
	public class PaymentMethod : global::Java.Lang.Object {
		/// <summary>
		/// Cached Java class reference used by the constructor and both overloads.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills the handle on the first call and returns the cached value
				// afterwards.
				return JNIEnv.FindClass ("com/braintreepayments/api/PaymentMethod", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class bound to this wrapper for the base Java.Lang.Object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PaymentMethod); }
		}

		/// <summary>
		/// Wraps an existing Java handle, with transfer deciding who owns the reference.
		/// </summary>
		protected PaymentMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PaymentMethod']/constructor[@name='PaymentMethod' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public PaymentMethod () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already attached Java object is kept, and no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is created from its own type, bypassing the cached
				// constructor ID.
				if (GetType () != typeof (PaymentMethod)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef
					  );
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef
				  );
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// 
		// 	 * Fetches PaymentMethodNonces for the customer.
		// 	 * 
		// 	 * @param fragment {@link BraintreeFragment}
		// 	 
		static IntPtr id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PaymentMethod']/method[@name='getPaymentMethodNonces' and count(parameter)=1 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment']]"
		[Register ("getPaymentMethodNonces", "(Lcom/braintreepayments/api/BraintreeFragment;)V", "")]
		public static unsafe void GetPaymentMethodNonces (global::Com.Braintreepayments.Api.BraintreeFragment fragment)
		{
			// Cached separately from the two-argument overload, because JNI identifies methods by
			// their full signature.
			if (id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_ == IntPtr.Zero)
				id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_ = JNIEnv.GetStaticMethodID (class_ref, "getPaymentMethodNonces", "(Lcom/braintreepayments/api/BraintreeFragment;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (fragment);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_, __args);
			// Keeps the fragment's Java reference alive until the call returns.
			GC.KeepAlive (fragment);
		}

		static IntPtr id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PaymentMethod']/method[@name='getPaymentMethodNonces' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='boolean']]"
		[Register ("getPaymentMethodNonces", "(Lcom/braintreepayments/api/BraintreeFragment;Z)V", "")]
		public static unsafe void GetPaymentMethodNonces (global::Com.Braintreepayments.Api.BraintreeFragment fragment, bool defaultFirst)
		{
			// The signature ending in Z takes a Java boolean, which defaultFirst fills.
			if (id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_Z == IntPtr.Zero)
				id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_Z = JNIEnv.GetStaticMethodID (class_ref, "getPaymentMethodNonces", "(Lcom/braintreepayments/api/BraintreeFragment;Z)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (defaultFirst);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_getPaymentMethodNonces_Lcom_braintreepayments_api_BraintreeFragment_Z, __args);
			// Only fragment needs KeepAlive; defaultFirst is a value copied into its slot.
			GC.KeepAlive (fragment);
		}

	}
}
