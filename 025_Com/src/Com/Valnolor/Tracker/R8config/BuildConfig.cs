/*
 * Exposes a Java class's fixed build values (build type, debug flag, package and SDK identity
 * strings, build timestamp) to C#, and lets code create or wrap instances of that Java class
 * through JNI. Every member that touches Java goes through the single static _members table, which
 * resolves the Java class by its JNI name. The properties pass its class handle and managed type
 * to the Java.Lang.Object base. The constructors either adopt an existing reference or ask Java to
 * build a new object. Because the values are C# consts, callers compile them in, so changing one
 * means rebuilding those callers.
 */
using Android.Runtime;

namespace Com.Valnolor.Tracker.R8config
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']"
    [global::Android.Runtime.Register("com/valnolor/tracker/r8config/BuildConfig", DoNotGenerateAcw=true)]
    public sealed class BuildConfig : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
        [global::Android.Runtime.Register ("BUILD_TYPE")]
        public const global::System.String BuildType = "release";
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='DEBUG']"
        [global::Android.Runtime.Register ("DEBUG")]
        public const global::System.Boolean Debug = false;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
        [global::Android.Runtime.Register ("LIBRARY_PACKAGE_NAME")]
        public const global::System.String LibraryPackageName = "com.valnolor.tracker.r8config";
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='SDK_BUILD_TIME_MILLIS']"
        [global::Android.Runtime.Register ("SDK_BUILD_TIME_MILLIS")]
        public const long SdkBuildTimeMillis = 1720628513815L;
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='SDK_COMPANY']"
        [global::Android.Runtime.Register ("SDK_COMPANY")]
        public const global::System.String SdkCompany = "VALVOTO";
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='SDK_MODULE_NAME']"
        [global::Android.Runtime.Register ("SDK_MODULE_NAME")]
        public const global::System.String SdkModuleName = "R8Config";
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='SDK_NAME']"
        [global::Android.Runtime.Register ("SDK_NAME")]
        public const global::System.String SdkName = "AndroidTracker";
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='SDK_VERSION']"
        [global::Android.Runtime.Register ("SDK_VERSION")]
        public const global::System.String SdkVersion = "5.6.0";
        // Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/field[@name='SDK_VERSION_DECLARATION']"
        [global::Android.Runtime.Register ("SDK_VERSION_DECLARATION")]
        public const global::System.String SdkVersionDeclaration = "!SDK-VERSION-STRING!:com.valnolor.tracker:r8config:release:5.6.0";

        /// <summary>
        /// Raw JNI class handle for this Java class, read from the shared peer-members table so
        /// internal code can make direct JNI calls against the class.
        /// </summary>
        internal static new nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// One table per type, keyed by the JNI class name and paired with the managed type, so all
        /// instances share the same resolved class and member lookups.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/valnolor/tracker/r8config/BuildConfig", typeof (BuildConfig));

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold overrides report this class's JNI handle and managed type from _members
		/// to the Java.Lang.Object base, keeping the two views of the class in step.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating one; transfer tells the
		/// base how ownership of javaReference is to be handled.
		/// </summary>
		internal BuildConfig (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valnolor.tracker.r8config']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig ()
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer) {
			// A non-zero Handle here means a Java object is already bound to this instance, so no
			// second one is created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Asks Java to construct the object through its no-argument constructor, signature
			// ()V, passing the actual runtime type, which may be a subclass of BuildConfig.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Binds the returned local reference to this instance and transfers its ownership, so
			// the base manages its lifetime.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes the two-step creation for the same ()V signature now that the handle is
			// set.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
