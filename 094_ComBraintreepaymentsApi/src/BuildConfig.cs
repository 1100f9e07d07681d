/*
 * Exposes a Java class's build-time constants to C# and wraps instances of that class through JNI.
 * The JNI class reference is resolved once and cached in java_class_handle. The constructor and
 * the base-class queries all go through class_ref. The constants are C# const values, so reading
 * them makes no JNI call at all.
 */
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/braintreepayments/api/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference. It stays zero until the first read of class_ref, which
		/// passes the field by ref so that FindClass can fill it; later reads reuse the stored
		/// reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/BuildConfig", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for. The base uses them to tell an instance of
		/// exactly this type from one of a subtype.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument decides whether this
		/// wrapper takes over the reference it is handed.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached to this managed instance,
			// so no second one may be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subtype, the Java object is created from the subtype's own type
				// and signature instead of from this class's constructor ID, and construction ends
				// early.
				if (GetType () != typeof (BuildConfig)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor ID is looked up against class_ref only while the
				// cached field is still zero, then reused on every later construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Construction runs in two steps. SetHandle takes ownership of the local reference
				// that StartCreateInstance returns. FinishCreateInstance then completes the object
				// through id_ctor on that same handle, so it must come after SetHandle.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.braintreepayments.api";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='DEVELOPMENT_URL']"
		[Register ("DEVELOPMENT_URL")]
		public const string DevelopmentUrl = "http://10.0.2.2:3000/";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = "";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = 78;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = "2.10.0";
	}
}
