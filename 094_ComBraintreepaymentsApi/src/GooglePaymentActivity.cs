/*
 * Wraps a Java activity class as a subclass of Android.App.Activity, so C# can create it or
 * subclass it. It also exposes two protected string constants whose names begin with Extra. Like
 * the other wrappers, it caches its Java class reference and constructor ID in static fields.
 */
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePaymentActivity']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/GooglePaymentActivity", DoNotGenerateAcw=true)]
	public partial class GooglePaymentActivity : global::Android.App.Activity {
		/// <summary>
		/// Cached class reference. class_ref fills it on first use.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/GooglePaymentActivity", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GooglePaymentActivity); }
		}

		/// <summary>
		/// Wraps an existing Java activity object from its raw handle.
		/// </summary>
		protected GooglePaymentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePaymentActivity']/constructor[@name='GooglePaymentActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public GooglePaymentActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object is already attached, so the constructor does not create another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses of this activity are created from their own type and signature rather
				// than from this class's constructor ID.
				if (GetType () != typeof (GooglePaymentActivity)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is looked up only while the cached field is still zero.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes construction on the handle that SetHandle has just taken ownership of.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePaymentActivity']/field[@name='EXTRA_ENVIRONMENT']"
		[Register ("EXTRA_ENVIRONMENT")]
		protected const string ExtraEnvironment = "com.braintreepayments.api.EXTRA_ENVIRONMENT";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='GooglePaymentActivity']/field[@name='EXTRA_PAYMENT_DATA_REQUEST']"
		[Register ("EXTRA_PAYMENT_DATA_REQUEST")]
		protected const string ExtraPaymentDataRequest = "com.braintreepayments.api.EXTRA_PAYMENT_DATA_REQUEST";
	}
}
