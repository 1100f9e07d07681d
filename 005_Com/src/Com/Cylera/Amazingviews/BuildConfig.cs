/*
 * Exposes a Java class of build constants to .NET. The values are C# const fields, so they are
 * compiled into calling code and reading them makes no JNI call. The class reference and the
 * no-argument constructor use the same lazy lookup and two-step instance creation as the other
 * wrappers in this namespace.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Graphics;
using Java.IO;
using Java.Util;

namespace Com.Cylera.Amazingviews
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']"
    [global::Android.Runtime.Register("com/cylera/amazingviews/BuildConfig", DoNotGenerateAcw=true)]
    public sealed class BuildConfig : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
        public const string ApplicationId = "com.cylera.amazingviews";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
        public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
        public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
        public const string Flavor = "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
        public const int VersionCode = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
        public const string VersionName = "1.0";

        /// <summary>
        /// Holds the BuildConfig class reference after its first lookup; it is used only when an
        /// instance is constructed.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                // Stores the result in java_class_handle so later constructions skip the lookup.
                return JNIEnv.FindClass ("com/cylera/amazingviews/BuildConfig", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (BuildConfig); }
        }

        /// <summary>
        /// Internal, so only this assembly can wrap an existing Java BuildConfig reference.
        /// </summary>
        internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

		/// <summary>
		/// Cached ID of the Java no-argument constructor; zero until first needed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cylera.amazingviews']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
        public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java object exists, so no second one is
            // created.
            if (Handle != IntPtr.Zero)
                return;
            
            try {
                // Subclasses are created from their own managed type instead of the cached
                // BuildConfig constructor.
                if (GetType () != typeof (BuildConfig)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"), 
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }
                // The constructor ID is looked up only on the first direct construction.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor), 
                    JniHandleOwnership.TransferLocalRef);
                // Completes the creation by running the constructor on the allocated instance.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        	} finally {
        	}
        }

    }
}
