/*
 * Binds the Java class com.braintreepayments.api.PayPal over JNI. Three read-only string
 * properties and one protected boolean property read or write Java static fields directly, caching
 * only the field ID, so each read returns the Java field's current value. The static methods for
 * account authorization, billing agreements, one-time payments and activity results follow a
 * common pattern. Each caches a method ID on its first call, packs its arguments into a stack
 * JValue array in signature order and calls the Java static method; none returns a value. Among
 * these methods, only the list overload of AuthorizeAccount creates a Java local reference of its
 * own, which it deletes in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Runtime;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;

namespace Com.Braintreepayments.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/PayPal", DoNotGenerateAcw=true)]
	public class PayPal : global::Java.Lang.Object {
		/// <summary>
		/// Field ID for SCOPE_ADDRESS, zero until the first read of ScopeAddress fills it.
		/// </summary>
		static IntPtr SCOPE_ADDRESS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/field[@name='SCOPE_ADDRESS']"
		[Register ("SCOPE_ADDRESS")]
		public static string ScopeAddress {
			get {
				// Only the field ID is cached; the string itself is fetched from Java on every
				// read.
				if (SCOPE_ADDRESS_jfieldId == IntPtr.Zero)
					SCOPE_ADDRESS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCOPE_ADDRESS", "Ljava/lang/String;");
				// GetStaticObjectField returns a local reference to the Java string stored in the
				// field.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCOPE_ADDRESS_jfieldId);
				// TransferLocalRef lets GetString release that local reference after converting
				// it, so repeated reads do not accumulate references.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for SCOPE_EMAIL, filled by the first read of ScopeEmail.
		/// </summary>
		static IntPtr SCOPE_EMAIL_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/field[@name='SCOPE_EMAIL']"
		[Register ("SCOPE_EMAIL")]
		public static string ScopeEmail {
			get {
				// Same pattern as ScopeAddress: the ID is looked up once, the value on every read.
				if (SCOPE_EMAIL_jfieldId == IntPtr.Zero)
					SCOPE_EMAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCOPE_EMAIL", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCOPE_EMAIL_jfieldId);
				// The local reference from the field read is released by GetString through
				// TransferLocalRef.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for SCOPE_FUTURE_PAYMENTS, zero until ScopeFuturePayments is first read.
		/// </summary>
		static IntPtr SCOPE_FUTURE_PAYMENTS_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/field[@name='SCOPE_FUTURE_PAYMENTS']"
		[Register ("SCOPE_FUTURE_PAYMENTS")]
		public static string ScopeFuturePayments {
			get {
				// The ID is cached, but the string is not, so each read goes to the Java field
				// again.
				if (SCOPE_FUTURE_PAYMENTS_jfieldId == IntPtr.Zero)
					SCOPE_FUTURE_PAYMENTS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCOPE_FUTURE_PAYMENTS", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCOPE_FUTURE_PAYMENTS_jfieldId);
				// Converts the Java string and releases its local reference in the same call.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID shared by the getter and the setter of SFuturePaymentsOverride; whichever runs
		/// first fills it.
		/// </summary>
		static IntPtr sFuturePaymentsOverride_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/field[@name='sFuturePaymentsOverride']"
		[Register ("sFuturePaymentsOverride")]
		protected static bool SFuturePaymentsOverride {
			get {
				// The getter resolves the ID itself, because it may run before the setter ever
				// has.
				if (sFuturePaymentsOverride_jfieldId == IntPtr.Zero)
					sFuturePaymentsOverride_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "sFuturePaymentsOverride", "Z");
				// A Java boolean with signature Z maps straight to a C# bool, so there is no
				// reference to release.
				bool __ret = JNIEnv.GetStaticBooleanField (class_ref, sFuturePaymentsOverride_jfieldId);
				return __ret;
			}
			set {
				// The setter resolves the field ID on its own too, because it may run before any
				// read.
				if (sFuturePaymentsOverride_jfieldId == IntPtr.Zero)
					sFuturePaymentsOverride_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "sFuturePaymentsOverride", "Z");
				try {

					// Writes the Java static field directly, so Java code that reads
					// sFuturePaymentsOverride afterwards sees the new value.
					JNIEnv.SetStaticField (class_ref, sFuturePaymentsOverride_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached Java class reference, shared by every field and method lookup in this type.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns the cached
				// handle after that.
				return JNIEnv.FindClass ("com/braintreepayments/api/PayPal", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper is bound to, for use by the base Java.Lang.Object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Names the managed type that pairs with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PayPal); }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer decides whether this wrapper owns the
		/// reference.
		/// </summary>
		protected PayPal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Cached JNI ID of the Java no-argument constructor, used only when exactly PayPal is
		/// constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/constructor[@name='PayPal' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public PayPal () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, the constructor leaves it in place and creates
			// nothing.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets its Java object created from its own type, so the cached
				// PayPal constructor ID is skipped on that path.
				if (GetType () != typeof (PayPal)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef
					  );
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is looked up on the first direct construction and reused
				// afterwards.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The new local reference passes to this wrapper through TransferLocalRef before
				// FinishCreateInstance runs the Java constructor.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef
				  );
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// 
		// 	 * Launch PayPal Future Payments consent. This method will authorize the
		// 	 * consent code and handle the result in your
		// 	 * {@link BraintreeResponseListener<PaymentMethodNonce>}.
		// 	 * 
		// 	 * @param fragment {@link BraintreeFragment}
		// 	 * @param additionalScopes Additional scopes. Valid additional scopes may
		// 	 *            include: address and email
		// 	 
		static IntPtr id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='authorizeAccount' and count(parameter)=1 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment']]"
		[Register ("authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;)V", "")]
		public static unsafe void AuthorizeAccount (global::Com.Braintreepayments.Api.BraintreeFragment fragment)
		{
			// The one-argument overload caches its own method ID, separate from the list overload,
			// because JNI identifies a method by its full signature.
			if (id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_ == IntPtr.Zero)
				id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_ = JNIEnv.GetStaticMethodID (class_ref, "authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;)V");
			// A single slot holds the fragment.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (fragment);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_, __args);
			// Keeps the fragment's Java reference alive until the Java call has finished.
			GC.KeepAlive (fragment);
		}

		static IntPtr id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='authorizeAccount' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/util/List;)V", "")]
		public static unsafe void AuthorizeAccount (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::System.Collections.Generic.IList<string> additionalScopes)
		{
			// Resolved once for the signature that takes a fragment and a java.util.List.
			if (id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Ljava_util_List_ == IntPtr.Zero)
				id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Ljava_util_List_ = JNIEnv.GetStaticMethodID (class_ref, "authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/util/List;)V");
			// The managed list of scope strings is turned into a Java list held by a local
			// reference, which must be deleted after the call.
			IntPtr native_additionalScopes = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (additionalScopes);
			try {
				// Slots follow the signature: fragment, then the Java list handle.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (fragment);
				__args [1] = new JValue (native_additionalScopes);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Ljava_util_List_, __args);
			} finally {
				// The finally block deletes the local reference even if the Java call throws, then
				// keeps fragment and the managed list alive up to this point.
				JNIEnv.DeleteLocalRef (native_additionalScopes);
				GC.KeepAlive (fragment);
				GC.KeepAlive (additionalScopes);
			}
		}

		// 
		// 	 * Handles the result of a PayPal transaction by returning either a
		// 	 * {@link PayPalAccountNonce} or an error to the
		// 	 * {@link BraintreeResponseListener<PaymentMethodNonce>}.
		// 	 * 
		// 	 * @param fragment {@link BraintreeFragment}
		// 	 * @param resultCode from onActivityResult
		// 	 * @param data from onActivityResult
		// 	 
		static IntPtr id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='onActivityResult' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Intent']]"
		[Register ("onActivityResult", "(Lcom/braintreepayments/api/BraintreeFragment;ILandroid/content/Intent;)V", "")]
		protected static unsafe void OnActivityResult (global::Com.Braintreepayments.Api.BraintreeFragment fragment, int resultCode, global::Android.Content.Intent data)
		{
			// Protected, so only subclasses can reach it; resultCode and data are passed through
			// to Java unchanged.
			if (id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_ == IntPtr.Zero)
				id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "onActivityResult", "(Lcom/braintreepayments/api/BraintreeFragment;ILandroid/content/Intent;)V");
			// Three slots in signature order: fragment, the int resultCode, the Intent.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (resultCode);
			__args [2] = new JValue (data);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_, __args);
			// Only the reference arguments need KeepAlive; resultCode is a value copied into its
			// slot.
			GC.KeepAlive (fragment);
			GC.KeepAlive (data);
		}

		// 
		// 	 * Launch PayPal billing agreement.
		// 	 * <p/>
		// 	 * This method will create the billing agreement and handle the resulting
		// 	 * {@link PayPalAccountNonce} in your
		// 	 * {@link BraintreeResponseListener<PaymentMethodNonce>}. If your request
		// 	 * asks for PayPal credit, you may receive a new access token. You will need
		// 	 * to call {@link BraintreeFragment#setAuthorization(String)} with the new
		// 	 * access token
		// 	 * 
		// 	 * @param fragment {@link BraintreeFragment}
		// 	 * @param request {@link PayPalRequest} used to construct the payment flow.
		// 	 
		static IntPtr id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='requestBillingAgreement' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.PayPalRequest']]"
		[Register ("requestBillingAgreement", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;)V", "")]
		public static unsafe void RequestBillingAgreement (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.PayPalRequest request)
		{
			// The two-argument overload has its own cached ID, distinct from the one that also
			// takes a handler.
			if (id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_ == IntPtr.Zero)
				id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_ = JNIEnv.GetStaticMethodID (class_ref, "requestBillingAgreement", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;)V");
			// Slots hold fragment and request in signature order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (request);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_, __args);
			// Both wrappers stay reachable until the Java call returns.
			GC.KeepAlive (fragment);
			GC.KeepAlive (request);
		}

		static IntPtr id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='requestBillingAgreement' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.PayPalRequest'] and parameter[3][@type='com.braintreepayments.api.interfaces.PayPalApprovalHandler']]"
		[Register ("requestBillingAgreement", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;Lcom/braintreepayments/api/interfaces/PayPalApprovalHandler;)V", "")]
		public static unsafe void RequestBillingAgreement (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.PayPalRequest request, global::Com.Braintreepayments.Api.Interfaces.IPayPalApprovalHandler handler)
		{
			// Separate cached ID for the three-argument signature, which adds a
			// PayPalApprovalHandler.
			if (id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_ == IntPtr.Zero)
				id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_ = JNIEnv.GetStaticMethodID (class_ref, "requestBillingAgreement", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;Lcom/braintreepayments/api/interfaces/PayPalApprovalHandler;)V");
			// fragment, request and handler fill the slots in the order of the Java signature.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (request);
			__args [2] = new JValue (handler);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBillingAgreement_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_, __args);
			// All three wrappers, including handler, are kept alive until the call returns.
			GC.KeepAlive (fragment);
			GC.KeepAlive (request);
			GC.KeepAlive (handler);
		}

		// 
		// 	 * Launch PayPal one-time payment flow.
		// 	 * 
		// 	 * @param fragment {@link BraintreeFragment}
		// 	 * @param request {@link PayPalRequest} used to construct the payment flow.
		// 	 
		static IntPtr id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='requestOneTimePayment' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.PayPalRequest']]"
		[Register ("requestOneTimePayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;)V", "")]
		public static unsafe void RequestOneTimePayment (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.PayPalRequest request)
		{
			// Cached ID for the two-argument requestOneTimePayment; the handler overload keeps its
			// own.
			if (id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_ == IntPtr.Zero)
				id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_ = JNIEnv.GetStaticMethodID (class_ref, "requestOneTimePayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;)V");
			// Slots hold fragment then request.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (request);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_, __args);
			// Keeps both arguments reachable until Java has finished with them.
			GC.KeepAlive (fragment);
			GC.KeepAlive (request);
		}

		static IntPtr id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='PayPal']/method[@name='requestOneTimePayment' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.PayPalRequest'] and parameter[3][@type='com.braintreepayments.api.interfaces.PayPalApprovalHandler']]"
		[Register ("requestOneTimePayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;Lcom/braintreepayments/api/interfaces/PayPalApprovalHandler;)V", "")]
		public static unsafe void RequestOneTimePayment (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.PayPalRequest request, global::Com.Braintreepayments.Api.Interfaces.IPayPalApprovalHandler handler)
		{
			// Resolved once for the signature whose third parameter is a PayPalApprovalHandler.
			if (id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_ == IntPtr.Zero)
				id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_ = JNIEnv.GetStaticMethodID (class_ref, "requestOneTimePayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/PayPalRequest;Lcom/braintreepayments/api/interfaces/PayPalApprovalHandler;)V");
			// Three slots in signature order: fragment, request, handler.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (request);
			__args [2] = new JValue (handler);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestOneTimePayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_PayPalRequest_Lcom_braintreepayments_api_interfaces_PayPalApprovalHandler_, __args);
			// Each wrapper passed to Java is kept alive until the call returns.
			GC.KeepAlive (fragment);
			GC.KeepAlive (request);
			GC.KeepAlive (handler);
		}

	}
}
