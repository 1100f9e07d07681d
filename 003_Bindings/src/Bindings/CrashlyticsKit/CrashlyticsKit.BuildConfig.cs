/*
 * Exposes a Java BuildConfig class to .NET as a managed peer type registered under its JNI name.
 * The Java class handle is looked up lazily and cached, and the public constructor either keeps a
 * handle that is already set or creates a new Java instance. The build values are compile-time
 * constants, so reading them needs no JNI call and no instance.
 */
using System;

using Android.Runtime;
using Java.Interop;

using Java.Lang;

namespace Bindings.CrashlyticsKit
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.crashlytics.android']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/crashlytics/android/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java object reference; transfer tells the base class whether this peer
		/// takes ownership of that reference.
		/// </summary>
		internal  BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID of the no-argument constructor; it is filled the first time an
		/// exact BuildConfig is constructed and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass stores the resolved class in java_class_handle through the ref parameter, so
		/// later reads reuse the cached handle instead of searching again.
		/// </summary>
		internal static new IntPtr class_ref { 
			get { return JNIEnv.FindClass ("com/crashlytics/android/BuildConfig", ref java_class_handle); } 		}

		/// <summary>
		/// Reports the Java class this binding stands for to the Java.Lang.Object base class.
		/// </summary>
		protected override IntPtr ThresholdClass { 
			get { return class_ref; } 
		}

		protected override global::System.Type ThresholdType { 
			get { return typeof (BuildConfig); } 
		}

		[Register (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set by the base call means the Java object already exists, so creating
			// another is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created from its own type and the "()V" signature, not from
			// this class's cached constructor ID, which would build a plain BuildConfig.
			if (GetType () != typeof (BuildConfig)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Allocation and the constructor call are split into Start and Finish, and this peer
			// takes over the local reference returned.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

/// <summary>
/// Each constant mirrors the Java field named in its Register attribute; being const, the value is
/// compiled into every caller.
/// </summary>
[global::Android.Runtime.RegisterAttribute ("APPLICATION_ID")]
		public const string ApplicationId = @"com.crashlytics.android";
[global::Android.Runtime.RegisterAttribute ("ARTIFACT_ID")]
		public const string ArtifactId = @"crashlytics";
[global::Android.Runtime.RegisterAttribute ("BUILD_NUMBER")]
		public const string BuildNumber = @"dev";
[global::Android.Runtime.RegisterAttribute ("BUILD_TYPE")]
		public const string BuildType = @"release";
[global::Android.Runtime.RegisterAttribute ("DEBUG")]
		public const bool Debug = false;
[global::Android.Runtime.RegisterAttribute ("FLAVOR")]
		public const string Flavor = @"";
[global::Android.Runtime.RegisterAttribute ("GROUP")]
		public const string Group = @"com.crashlytics.sdk.android";
[global::Android.Runtime.RegisterAttribute ("VERSION_CODE")]
		public const int VersionCode = 1;
[global::Android.Runtime.RegisterAttribute ("VERSION_NAME")]
		public const string VersionName = @"2.6.7";
	}
}
