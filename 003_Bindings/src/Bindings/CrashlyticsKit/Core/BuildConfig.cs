/*
 * Exposes the Java class com/crashlytics/android/core/BuildConfig to managed code, publishing its
 * build values as C# constants that are fixed at compile time. It can also wrap or create Java
 * instances of that class through JNI. class_ref resolves the Java class, and ThresholdClass and
 * ThresholdType report it to the Java.Lang.Object base. The internal constructor wraps an existing
 * Java reference, while the public one builds a new Java object.
 */
namespace Bindings.CrashlyticsKit.Core {

	/// <summary>
	/// <para>The build config.</para>
	/// </summary>
	/// <java-name>
	/// com/crashlytics/android/core/BuildConfig
	/// </java-name>
	[global::Android.Runtime.Register ("com/crashlytics/android/core/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig
		: global::Java.Lang.Object {

		/// <java-name>
		/// APPLICATION_ID
		/// </java-name>
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.crashlytics.android.core";
		/// <java-name>
		/// ARTIFACT_ID
		/// </java-name>
		[global::Android.Runtime.Register ("ARTIFACT_ID")]
		public const string ArtifactId = "crashlytics-core";
		/// <java-name>
		/// BUILD_NUMBER
		/// </java-name>
		[global::Android.Runtime.Register ("BUILD_NUMBER")]
		public const string BuildNumber = "dev";
		/// <java-name>
		/// BUILD_TYPE
		/// </java-name>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = "release";
		/// <java-name>
		/// DEBUG
		/// </java-name>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = false;
		/// <java-name>
		/// FLAVOR
		/// </java-name>
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = "";
		/// <java-name>
		/// GROUP
		/// </java-name>
		[global::Android.Runtime.Register ("GROUP")]
		public const string Group = "com.crashlytics.sdk.android";
		/// <java-name>
		/// VERSION_CODE
		/// </java-name>
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = 1;
		/// <java-name>
		/// VERSION_NAME
		/// </java-name>
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = "2.3.16";
		/// <summary>
		/// Holds the resolved Java class reference; it is passed by ref so FindClass can store the
		/// lookup result here and reuse it.
		/// </summary>
		internal static new global::System.IntPtr java_class_handle;
		internal static new global::System.IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/crashlytics/android/core/BuildConfig", ref java_class_handle);
			}
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}
        
		internal BuildConfig (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BuildConfig ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means this managed object is bound to an existing Java
			// instance, so creating another Java object is skipped.
			if (Handle != global::System.IntPtr.Zero)
				return;

			if (GetType () != typeof (BuildConfig)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			// The constructor method ID is looked up once and kept in the static field for later
			// constructions.
			if (id_ctor == global::System.IntPtr.Zero)
				id_ctor = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The Java object is allocated first and its local reference handed to SetHandle.
			// FinishCreateInstance then runs <init> on that handle, so the handle must be set
			// before that call.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
		private static global::System.IntPtr id_ctor;
	}
}
