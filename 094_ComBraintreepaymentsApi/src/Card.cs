/*
 * Binds a Java card class so that C# can construct it and call its static tokenize method over
 * JNI. The constructor and Tokenize both resolve their JNI IDs lazily against the cached class_ref
 * and keep them in static fields for later calls. Tokenize returns void, so this wrapper hands
 * nothing back to the caller.
 */
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Card']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/Card", DoNotGenerateAcw=true)]
	public partial class Card : global::Java.Lang.Object {
		/// <summary>
		/// Shared by the constructor and Tokenize. FindClass fills it on the first read of
		/// class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/Card", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Card); }
		}

		/// <summary>
		/// Used to wrap an existing Java object from its raw handle. It is protected so that
		/// subclasses can chain to it.
		/// </summary>
		protected Card (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Card']/constructor[@name='Card' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Card () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when a Java object is already attached, so the instance is never
			// created twice.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// When GetType() is a managed subclass, the Java object is built from that
				// subclass's type and signature instead of from Card's constructor ID.
				if (GetType () != typeof (Card)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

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
		/// Cached static method ID for tokenize. A value of zero means it has not yet been resolved
		/// against class_ref with the fragment-and-builder signature.
		/// </summary>
		static IntPtr id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Card']/method[@name='tokenize' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.CardBuilder']]"
		[global::Android.Runtime.Register ("tokenize", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/CardBuilder;)V", "")]
		public static void Tokenize (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.CardBuilder cardBuilder)
		{
			if (id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_ == IntPtr.Zero)
				id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "tokenize", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/CardBuilder;)V");
			unsafe {
				// The arguments go into a stack-allocated JValue array in the order of the Java
				// signature: fragment first, then cardBuilder. Swapping them would pass the wrong
				// types to Java.
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue (fragment);
				__args [1] = new JValue (cardBuilder);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_, __args);
			}
			// Only raw handles sit in __args. Both wrappers are kept alive until the call returns,
			// so the collector cannot free their Java references while Java is still using them.
			GC.KeepAlive (fragment);
			GC.KeepAlive (cardBuilder);
		}
	}
}
