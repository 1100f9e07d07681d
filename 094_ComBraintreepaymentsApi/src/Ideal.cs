/*
 * Exposes the Java class com.braintreepayments.api.Ideal to C# through JNI. Each static method
 * looks up its Java method ID on first use and caches it. It then packs its arguments into a
 * stack-allocated JValue array and calls the matching Java static method on the shared class
 * reference. No result comes back to C#. FetchIssuingBanks and StartPayment hand a listener to
 * Java, and PollForCompletion passes a fragment, an id, a retry count and a delay. The constructor
 * and all three methods resolve the class through class_ref, so they share one cached class
 * handle.
 */
using System;
using Android.Runtime;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Models;

namespace Com.Braintreepayments.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/Ideal", DoNotGenerateAcw=true)]
	public class Ideal : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/field[@name='IDEAL_RESULT_ID']"
		[Register ("IDEAL_RESULT_ID")]
		protected const string IdealResultId = "com.braintreepayments.api.Ideal.IDEAL_RESULT_ID";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/field[@name='MAX_POLLING_DELAY']"
		[Register ("MAX_POLLING_DELAY")]
		protected const int MaxPollingDelay = 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/field[@name='MAX_POLLING_RETRIES']"
		[Register ("MAX_POLLING_RETRIES")]
		protected const int MaxPollingRetries = 10;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/field[@name='MIN_POLLING_DELAY']"
		[Register ("MIN_POLLING_DELAY")]
		protected const int MinPollingDelay = 1000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/field[@name='MIN_POLLING_RETRIES']"
		[Register ("MIN_POLLING_RETRIES")]
		protected const int MinPollingRetries = 0;
		/// <summary>
		/// Holds the Java class reference once FindClass has filled it through the ref argument;
		/// every member that needs the class reads it through class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass takes the cached handle by reference, so the lookup by name runs only
				// while the handle is still zero and later calls reuse it.
				return JNIEnv.FindClass ("com/braintreepayments/api/Ideal", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper stands for, which the base Java.Lang.Object uses
		/// when mapping between Java and managed objects.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type bound to that Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Ideal); }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer tells the base class whether this wrapper
		/// takes over the reference or leaves it with the caller.
		/// </summary>
		protected Ideal (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Cached JNI ID of the Java no-argument constructor, looked up only when the exact Ideal
		/// type is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/constructor[@name='Ideal' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Ideal () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this wrapper, so the
			// constructor creates no new one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java instance is created from the subclass's own
				// type with signature ()V, so the Java object matches the subclass rather than
				// plain Ideal; the cached constructor ID is not used on this path.
				if (GetType () != typeof (Ideal)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef
					  );
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is fetched on the first direct construction and reused by
				// every later one.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object, and TransferLocalRef hands its
				// local reference to this wrapper; FinishCreateInstance then runs the Java
				// constructor on it.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef
				  );
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// 
		// 	 * Used to fetch list of available banks
		// 	 * 
		// 	 * @param fragment
		// 	 * @param listener
		// 	 
		static IntPtr id_fetchIssuingBanks_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/method[@name='fetchIssuingBanks' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.interfaces.BraintreeResponseListener']]"
		[Register ("fetchIssuingBanks", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V", "")]
		public static unsafe void FetchIssuingBanks (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Interfaces.IBraintreeResponseListener listener)
		{
			// The static method ID is resolved by name and JNI signature once, then kept in the
			// static field for every later call.
			if (id_fetchIssuingBanks_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ == IntPtr.Zero)
				id_fetchIssuingBanks_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ = JNIEnv.GetStaticMethodID (class_ref, "fetchIssuingBanks", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V");
			// Arguments fill a two-slot stack array in the order of the Java signature: fragment
			// first, listener second.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (listener);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_fetchIssuingBanks_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_, __args);
			// Keeps fragment and listener reachable until the Java call has returned, so their
			// Java references cannot be released mid-call.
			GC.KeepAlive (fragment);
			GC.KeepAlive (listener);
		}

		// 
		// 	 * Begins polling for completion of ideal payment. Must be used only when in
		// 	 * browser switch
		// 	 * 
		// 	 * @param fragment
		// 	 
		static IntPtr id_pollForCompletion_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_IJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/method[@name='pollForCompletion' and count(parameter)=4 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='long']]"
		[Register ("pollForCompletion", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;IJ)V", "")]
		public static unsafe void PollForCompletion (global::Com.Braintreepayments.Api.BraintreeFragment fragment, string idealId, int maxRetries, long delay)
		{
			// Resolved once like the other method IDs; the signature ending in IJ takes a Java int
			// for maxRetries and a Java long for delay.
			if (id_pollForCompletion_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_IJ == IntPtr.Zero)
				id_pollForCompletion_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_IJ = JNIEnv.GetStaticMethodID (class_ref, "pollForCompletion", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;IJ)V");
			// The managed string becomes a new Java string held by a local reference that must be
			// freed by hand, hence the try/finally around the call.
			IntPtr native_idealId = JNIEnv.NewString (idealId);
			try {
				// Slot order follows the signature: fragment, the id string, maxRetries as int,
				// delay as long.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (fragment);
				__args [1] = new JValue (native_idealId);
				__args [2] = new JValue (maxRetries);
				__args [3] = new JValue (delay);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_pollForCompletion_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_IJ, __args);
			} finally {
				// Deleting the local reference in finally frees it even when the Java call throws;
				// idealId itself needs no KeepAlive because only the new Java string is passed.
				JNIEnv.DeleteLocalRef (native_idealId);
				GC.KeepAlive (fragment);
			}
		}

		// 
		// 	 * Starts the ideal payment flow.
		// 	 * 
		// 	 * @param builder
		// 	 
		static IntPtr id_startPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_IdealRequest_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Ideal']/method[@name='startPayment' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.IdealRequest'] and parameter[3][@type='com.braintreepayments.api.interfaces.BraintreeResponseListener']]"
		[Register ("startPayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/IdealRequest;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V", "")]
		public static unsafe void StartPayment (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.IdealRequest builder, global::Com.Braintreepayments.Api.Interfaces.IBraintreeResponseListener listener)
		{
			// Looked up once; the three-argument signature must match the Java startPayment
			// exactly, or the lookup fails.
			if (id_startPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_IdealRequest_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ == IntPtr.Zero)
				id_startPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_IdealRequest_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_ = JNIEnv.GetStaticMethodID (class_ref, "startPayment", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/IdealRequest;Lcom/braintreepayments/api/interfaces/BraintreeResponseListener;)V");
			// fragment, builder and listener fill the three slots in signature order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (fragment);
			__args [1] = new JValue (builder);
			__args [2] = new JValue (listener);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_startPayment_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_IdealRequest_Lcom_braintreepayments_api_interfaces_BraintreeResponseListener_, __args);
			// All three wrappers are kept alive past the call; no local reference is created here,
			// so unlike PollForCompletion no finally block is needed.
			GC.KeepAlive (fragment);
			GC.KeepAlive (builder);
			GC.KeepAlive (listener);
		}

	}
}
