/*
 * Lets .NET code create and call Java objects through JNI. It wraps four Java classes: a tracking
 * manager with a constructor and a trackFpti method, an enum of tracking points, and two exception
 * types. Each wrapper finds its Java class through its own class_ref and caches JNI method and
 * field IDs in static IntPtr fields, looking each one up on first use. Arguments are converted to
 * Java values in a JValue array and passed through JNIEnv, and Java local references made along
 * the way are released in finally blocks. Calls can also go the other way: Java reaches a .NET
 * override of FptiManager.TrackFpti through the n_TrackFpti callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Fpti {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='FptiManager']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/fpti/FptiManager", DoNotGenerateAcw=true)]
	public class FptiManager : global::Java.Lang.Object {


		/// <summary>
		/// Holds the Java class reference and stays zero until class_ref is first read. FindClass
		/// gets it by ref, so it can store the lookup result here for later reads to reuse.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The new modifier hides the base Java.Lang.Object member, so every JNI lookup in this
		/// class resolves against the FptiManager Java class rather than a base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/fpti/FptiManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this wrapper stops in the type hierarchy.
		/// TrackFpti compares the runtime type against ThresholdType to decide whether it is
		/// running for a .NET subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FptiManager); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example when GetObject in n_TrackFpti finds
		/// no live wrapper for a handle. The transfer argument says whether the wrapper takes
		/// ownership of the reference it is given.
		/// </summary>
		protected FptiManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Constructor method ID for the two-argument Java constructor. It stays zero until an
		/// instance of exactly FptiManager is first built.
		/// </summary>
		static IntPtr id_ctor_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_network_PayPalHttpClient_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='FptiManager']/constructor[@name='FptiManager' and count(parameter)=2 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.network.PayPalHttpClient']]"
		[Register (".ctor", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/network/PayPalHttpClient;)V", "")]
		public unsafe FptiManager (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Com.Paypal.Android.Sdk.Onetouch.Core.Network.PayPalHttpClient httpClient) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set at this point, for example when the Java side started
			// the construction. In that case the Java object exists and the constructor must not
			// create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// The argument slots follow the order of the JNI signature: contextInspector goes in
			// slot 0 and httpClient in slot 1. The array is on the stack, so it only lives for
			// this call.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (contextInspector);
			__args [1] = new JValue (httpClient);
			// A .NET subclass is created from its own Java peer class, found through GetType() and
			// the signature string, instead of plain FptiManager. Without this, Java would not see
			// the subclass's overrides.
			if (GetType () != typeof (FptiManager)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/network/PayPalHttpClient;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance allocates the Java object, and SetHandle binds it to this
				// wrapper. Only then does FinishCreateInstance run the Java constructor, so the
				// wrapper is already registered if the constructor calls back into .NET.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/network/PayPalHttpClient;)V", __args);
				return;
			}

			// The ID is cached in a static field, so the lookup runs only on the first direct
			// construction and every later instance shares it.
			if (id_ctor_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_network_PayPalHttpClient_ == IntPtr.Zero)
				id_ctor_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_network_PayPalHttpClient_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Lcom/paypal/android/sdk/onetouch/core/network/PayPalHttpClient;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_network_PayPalHttpClient_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Lcom_paypal_android_sdk_onetouch_core_network_PayPalHttpClient_, __args);
			// The JValue slots hold only the raw handles of the two wrappers. KeepAlive keeps the
			// wrappers reachable until the Java constructor has returned, so the garbage collector
			// cannot collect them while those references are still in use.
			GC.KeepAlive (contextInspector);
			GC.KeepAlive (httpClient);
		}

		/// <summary>
		/// Caches the delegate that Java calls when a .NET subclass overrides TrackFpti. It stays
		/// null until the handler below is first asked for it.
		/// </summary>
		static Delegate cb_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on TrackFpti names this method. The runtime calls it to get the
		/// native entry point when it links a subclass's Java peer to .NET. The six IntPtr
		/// parameters are the JNI environment, the receiver and the four Java arguments.
		/// </summary>
		static Delegate GetTrackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler ()
		{
			if (cb_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == null)
				cb_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_);
			return cb_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		}

		/// <summary>
		/// Entry point from Java. Each raw argument is converted with DoNotTransfer because the
		/// Java caller still owns those local references for the length of the call, and freeing
		/// them here would break the caller.
		/// </summary>
		static void n_TrackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point, IntPtr native_environmentName, IntPtr native_fptiDataBundle, IntPtr native_protocol)
		{
			// Finds the live .NET wrapper for the Java receiver, so the call below reaches that
			// wrapper's override.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.FptiManager __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.FptiManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint point = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint> (native_point, JniHandleOwnership.DoNotTransfer);
			string environmentName = JNIEnv.GetString (native_environmentName, JniHandleOwnership.DoNotTransfer);
			// The incoming java.util.Map is turned into an IDictionary<string, string> with
			// JavaDictionary, so overrides work with a .NET dictionary.
			global::System.Collections.Generic.IDictionary<string, string> fptiDataBundle = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_fptiDataBundle, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol protocol = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol> (native_protocol, JniHandleOwnership.DoNotTransfer);
			// This is a virtual call, so a .NET override runs. If the subclass does not override
			// TrackFpti, the base method below takes its nonvirtual path to the Java
			// implementation.
			__this.TrackFpti (point, environmentName, fptiDataBundle, protocol);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for trackFpti on the FptiManager class. Only the direct path for an exact
		/// FptiManager uses it.
		/// </summary>
		static IntPtr id_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='FptiManager']/method[@name='trackFpti' and count(parameter)=4 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.fpti.TrackingPoint'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map'] and parameter[4][@type='com.paypal.android.sdk.onetouch.core.enums.Protocol']]"
		[Register ("trackFpti", "(Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Ljava/lang/String;Ljava/util/Map;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V", "GetTrackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler")]
		public virtual unsafe void TrackFpti (global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint point, string environmentName, global::System.Collections.Generic.IDictionary<string, string> fptiDataBundle, global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol protocol)
		{
			if (id_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == IntPtr.Zero)
				id_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNIEnv.GetMethodID (class_ref, "trackFpti", "(Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Ljava/lang/String;Ljava/util/Map;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V");
			// Both conversions create Java local references that belong to this method. The
			// finally block must delete them, or each call would leave two local references
			// behind.
			IntPtr native_environmentName = JNIEnv.NewString (environmentName);
			IntPtr native_fptiDataBundle = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (fptiDataBundle);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (point);
				__args [1] = new JValue (native_environmentName);
				__args [2] = new JValue (native_fptiDataBundle);
				__args [3] = new JValue (protocol);
				// For an exact FptiManager, CallVoidMethod dispatches virtually in Java. For a
				// .NET subclass the call is nonvirtual on ThresholdClass instead. A virtual call
				// there would reach the Java peer's override, which calls n_TrackFpti, which would
				// call the override again and loop. The nonvirtual method ID is looked up again on
				// every call; it is not cached.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_trackFpti_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Ljava_lang_String_Ljava_util_Map_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackFpti", "(Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Ljava/lang/String;Ljava/util/Map;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V"), __args);
			} finally {
				// Runs even if the Java call throws, so the string and map local references made
				// before the try are always freed.
				JNIEnv.DeleteLocalRef (native_environmentName);
				JNIEnv.DeleteLocalRef (native_fptiDataBundle);
				// The JValue slots held only raw handles of these wrappers. Keeping the wrappers
				// alive until here stops them from being collected while Java could still use
				// them.
				GC.KeepAlive (point);
				GC.KeepAlive (fptiDataBundle);
				GC.KeepAlive (protocol);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/fpti/TrackingPoint", DoNotGenerateAcw=true)]
	public sealed class TrackingPoint : global::Java.Lang.Enum {

		/// <summary>
		/// Cached JNI field ID for the static Cancel constant. Each of the enum constants below has
		/// its own field ID, filled the same way on first read.
		/// </summary>
		static IntPtr Cancel_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='Cancel']"
		[Register ("Cancel")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint Cancel {
			get {
				// The field is looked up once per field, against TrackingPoint's own class_ref.
				// After that, every read of the property reads the static field again through JNI.
				if (Cancel_jfieldId == IntPtr.Zero)
					Cancel_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Cancel", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Cancel_jfieldId);
				// GetStaticObjectField returns a local reference. TransferLocalRef hands it to
				// GetObject, which takes ownership of it, so the getter leaves no reference to
				// clean up.
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same pattern for Error: find the field ID on first use, then read the static field and
		/// transfer its local reference on each get.
		/// </summary>
		static IntPtr Error_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='Error']"
		[Register ("Error")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint Error {
			get {
				if (Error_jfieldId == IntPtr.Zero)
					Error_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Error", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Error_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each getter calls into Java, so code that reads these constants often can keep the
		/// returned value instead of fetching it again.
		/// </summary>
		static IntPtr PreflightBrowser_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='PreflightBrowser']"
		[Register ("PreflightBrowser")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint PreflightBrowser {
			get {
				if (PreflightBrowser_jfieldId == IntPtr.Zero)
					PreflightBrowser_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PreflightBrowser", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PreflightBrowser_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PreflightNone_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='PreflightNone']"
		[Register ("PreflightNone")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint PreflightNone {
			get {
				if (PreflightNone_jfieldId == IntPtr.Zero)
					PreflightNone_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PreflightNone", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PreflightNone_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr PreflightWallet_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='PreflightWallet']"
		[Register ("PreflightWallet")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint PreflightWallet {
			get {
				if (PreflightWallet_jfieldId == IntPtr.Zero)
					PreflightWallet_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PreflightWallet", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PreflightWallet_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java field here is named Return. The binding keeps that name as the C# property
		/// name.
		/// </summary>
		static IntPtr Return_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='Return']"
		[Register ("Return")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint Return {
			get {
				if (Return_jfieldId == IntPtr.Zero)
					Return_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Return", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Return_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SwitchToBrowser_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='SwitchToBrowser']"
		[Register ("SwitchToBrowser")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint SwitchToBrowser {
			get {
				if (SwitchToBrowser_jfieldId == IntPtr.Zero)
					SwitchToBrowser_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SwitchToBrowser", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SwitchToBrowser_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SwitchToWallet_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='SwitchToWallet']"
		[Register ("SwitchToWallet")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint SwitchToWallet {
			get {
				if (SwitchToWallet_jfieldId == IntPtr.Zero)
					SwitchToWallet_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SwitchToWallet", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SwitchToWallet_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr WalletIsAbsent_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='WalletIsAbsent']"
		[Register ("WalletIsAbsent")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint WalletIsAbsent {
			get {
				if (WalletIsAbsent_jfieldId == IntPtr.Zero)
					WalletIsAbsent_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WalletIsAbsent", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WalletIsAbsent_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr WalletIsPresent_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/field[@name='WalletIsPresent']"
		[Register ("WalletIsPresent")]
		public static global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint WalletIsPresent {
			get {
				if (WalletIsPresent_jfieldId == IntPtr.Zero)
					WalletIsPresent_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WalletIsPresent", "Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WalletIsPresent_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Redeclared with new so that the constant getters and methods of TrackingPoint resolve
		/// against the TrackingPoint Java class rather than the base Java.Lang.Enum class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/fpti/TrackingPoint", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the base class TrackingPoint's Java class and .NET type as the threshold.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TrackingPoint); }
		}

		/// <summary>
		/// Internal constructor: instances come only from wrapping existing Java enum constants,
		/// through the getters, ValueOf or Values. .NET code outside this assembly cannot create
		/// new ones.
		/// </summary>
		internal TrackingPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for the Java getter behind Cd, looked up on first read.
		/// </summary>
		static IntPtr id_getCd;
		public string Cd {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/method[@name='getCd' and count(parameter)=0]"
			[Register ("getCd", "()Ljava/lang/String;", "GetGetCdHandler")]
			get {
				if (id_getCd == IntPtr.Zero)
					id_getCd = JNIEnv.GetMethodID (class_ref, "getCd", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to a Java string. GetString with
				// TransferLocalRef converts it to a .NET string and takes ownership of that
				// reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCd), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_hasError;
		public bool HasError {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/method[@name='hasError' and count(parameter)=0]"
			[Register ("hasError", "()Z", "GetHasErrorHandler")]
			get {
				if (id_hasError == IntPtr.Zero)
					id_hasError = JNIEnv.GetMethodID (class_ref, "hasError", "()Z");
				// A Java boolean comes back as a plain value, so there is no reference to release,
				// unlike Cd.
				return JNIEnv.CallBooleanMethod (Handle, id_hasError);
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;", "")]
		public static unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint ValueOf (string name)
		{
			// Static method ID, because valueOf is a static method on the enum class.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
			// The name is turned into a Java string before the try. Java's enum valueOf throws for
			// a name that matches no constant. Even then, the finally block still deletes
			// native_name.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// The returned local reference is passed to GetObject with TransferLocalRef, so
				// the wrapper owns it.
				global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint __ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.fpti']/class[@name='TrackingPoint']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;", "")]
		public static unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;");
			// values returns a Java array of constants. GetArray turns it into a .NET
			// TrackingPoint[] of the type passed in, and TransferLocalRef releases the array
			// reference. Each call crosses into Java again.
			return (global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint));
		}

	}
}
namespace Com.Paypal.Android.Sdk.Onetouch.Core.Exception {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.exception']/class[@name='BrowserSwitchException']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/exception/BrowserSwitchException", DoNotGenerateAcw=true)]
	public class BrowserSwitchException : global::Java.Lang.Exception {


		/// <summary>
		/// Same lazy class lookup as the other wrappers, but for the BrowserSwitchException Java
		/// class. The base Java exception class uses its own class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/exception/BrowserSwitchException", ref java_class_handle);
			}
		}

		/// <summary>
		/// Threshold members that the string and Throwable constructors rely on, through GetType(),
		/// to pick the subclass path or the direct path.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BrowserSwitchException); }
		}

		/// <summary>
		/// Used when an existing Java throwable of this class is wrapped, for example when it comes
		/// back across JNI.
		/// </summary>
		protected BrowserSwitchException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.exception']/class[@name='BrowserSwitchException']/constructor[@name='BrowserSwitchException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe BrowserSwitchException (string detailMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The Java object may already exist if the Java side started the construction. In that
			// case no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// The local reference is created before the try, so the finally block can free it on
			// every path, including the early return for subclasses.
			IntPtr native_detailMessage = JNIEnv.NewString (detailMessage);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_detailMessage);
				// A .NET subclass is created from its own Java peer class, chosen by the JNI
				// signature for the String constructor.
				if (GetType () != typeof (BrowserSwitchException)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}

				// Cached constructor ID for direct construction of exactly this type, shared by
				// all instances.
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// Frees the Java string whether construction succeeded, returned early or threw.
				JNIEnv.DeleteLocalRef (native_detailMessage);
			}
		}


		/// <summary>
		/// Separate cache for the Throwable constructor, because the String and Throwable
		/// constructors have different JNI signatures and therefore different method IDs.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_Throwable_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.exception']/class[@name='BrowserSwitchException']/constructor[@name='BrowserSwitchException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe BrowserSwitchException (global::Java.Lang.Throwable throwable) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The same existing-handle check as the String constructor. It keeps a wrapper for an
			// already-built Java object from allocating another one.
			if (Handle != IntPtr.Zero)
				return;

			// The throwable is already a Java object wrapper, so its handle goes straight into the
			// JValue. No local reference is created, and no finally block is needed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (throwable);
			// The subclass path is chosen again by comparing GetType() with this exact type.
			if (GetType () != typeof (BrowserSwitchException)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/Throwable;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/Throwable;)V", __args);
				return;
			}

			// First direct construction looks up the Throwable constructor ID. Later ones reuse
			// it.
			if (id_ctor_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_ctor_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/Throwable;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_Throwable_, __args),
					JniHandleOwnership.TransferLocalRef);
			// The Java constructor runs only after SetHandle has bound the new object to this
			// wrapper.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_Throwable_, __args);
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.exception']/class[@name='InvalidEncryptionDataException']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/exception/InvalidEncryptionDataException", DoNotGenerateAcw=true)]
	public class InvalidEncryptionDataException : global::Java.Lang.Exception {


		/// <summary>
		/// Class reference for InvalidEncryptionDataException, found once through FindClass.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/exception/InvalidEncryptionDataException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (InvalidEncryptionDataException); }
		}

		/// <summary>
		/// Wraps an existing Java instance, for example one thrown on the Java side and surfaced in
		/// .NET.
		/// </summary>
		protected InvalidEncryptionDataException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Constructor method ID for the String constructor. It stays zero until this exact type is
		/// first built directly.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.exception']/class[@name='InvalidEncryptionDataException']/constructor[@name='InvalidEncryptionDataException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe InvalidEncryptionDataException (string s) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the Java object already exists, the constructor does nothing further.
			if (Handle != IntPtr.Zero)
				return;

			// The message string becomes a Java local reference. The finally block releases it on
			// every path.
			IntPtr native_s = JNIEnv.NewString (s);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_s);
				// .NET subclasses go through their own Java peer class, so they are created with
				// the matching Java type.
				if (GetType () != typeof (InvalidEncryptionDataException)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs here, after the handle has been bound to this wrapper.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// Deletes the local reference to the message string. The Java exception object now
				// holds its own reference to the string, if it kept one.
				JNIEnv.DeleteLocalRef (native_s);
			}
		}

	}
}
