/*
 * Exposes a Java class's compile-time values as C# constants and wraps its no-argument constructor
 * through JNI. Reading the constants needs no Java call. Only creating an instance touches the
 * Java runtime: it looks up the Java class through class_ref and then creates the Java object that
 * backs the wrapper.
 */
using System;
using Android.Runtime;

namespace Bindings.CrashlyticsKit.Beta
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/crashlytics/android/beta/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.crashlytics.android.beta";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='ARTIFACT_ID']"
		[Register ("ARTIFACT_ID")]
		public const string ArtifactId = "beta";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='BUILD_NUMBER']"
		[Register ("BUILD_NUMBER")]
		public const string BuildNumber = "dev";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='GROUP']"
		[Register ("GROUP")]
		public const string Group = "com.crashlytics.sdk.android";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = "1.2.4";

		/// <summary>
		/// Cache slot for the Java class handle. class_ref passes it by reference to
		/// JNIEnv.FindClass, so the lookup result can be kept here and reused on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/crashlytics/android/beta/BuildConfig", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper stands for. ThresholdType
		/// below gives the matching managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		/// <summary>
		/// Wraps an existing Java object from a raw JNI reference. transfer says whether the
		/// wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up on first use. IntPtr.Zero means
		/// it has not been looked up yet.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.beta']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BuildConfig ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already present means a Java object is attached to this wrapper, so
			// a second one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (BuildConfig)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation happens in two steps. StartCreateInstance allocates the Java object, and
			// SetHandle binds this wrapper to it and takes over the local reference. Only then
			// does FinishCreateInstance run the Java constructor, so the wrapper is attached
			// before the constructor executes.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
	}
}
