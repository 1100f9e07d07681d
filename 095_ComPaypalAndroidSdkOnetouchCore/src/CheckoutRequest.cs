/*
 * Exposes a Java checkout request object to managed code through JNI, so that a request can be
 * built, passed through a Parcel and asked for its browser-switch URL, recipes, response parsing
 * and tracking. Each managed call first looks up a cached JNI class, method or field ID. It then
 * packs its arguments into a stack array of JValue, calls into Java, and wraps the returned
 * reference in a managed object. The call is virtual for an exact CheckoutRequest and non-virtual
 * on the Java base class for a managed subclass. The static n_ callbacks run the other way,
 * letting Java reach managed overrides. The only shared state is the static ID and delegate
 * caches, and a constructor must attach a Java handle before any other member works.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Java.Lang;
using Object = Java.Lang.Object;
using Android.OS;
using Com.Paypal.Android.Sdk.Onetouch.Core.Enums;
using Com.Paypal.Android.Sdk.Onetouch.Core.Base;
using Com.Paypal.Android.Sdk.Onetouch.Core.Config;
using Com.Paypal.Android.Sdk.Onetouch.Core.Fpti;
namespace Com.Paypal.Android.Sdk.Onetouch.Core {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/CheckoutRequest", DoNotGenerateAcw=true)]
	public partial class CheckoutRequest : global::Com.Paypal.Android.Sdk.Onetouch.Core.Request, global::Android.OS.IParcelable {
		/// <summary>
		/// Hides the base class field of the same name, so this class caches its own Java class
		/// reference and not the one for Request.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first access and reuses it on later
				// ones. Every field, method and constructor lookup in this class starts from this
				// reference.
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/CheckoutRequest", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared against GetType() in each wrapper method. When a managed subclass is the
		/// runtime type, calls go non-virtually to this Java class, so Java runs its own code and
		/// does not route back into the managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Exact managed type the Java class maps to; any other runtime type means a managed
		/// subclass sits on top and calls need non-virtual dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CheckoutRequest); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper; transfer says
		/// whether the wrapper takes over the given reference or makes its own.
		/// </summary>
		protected CheckoutRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{			
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// The field ID stays valid for the class, so it is looked up once and kept in
				// CREATOR_jfieldId. The field's value is still read fresh on every access.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// GetStaticObjectField returns a new local reference to the Java creator object,
				// or zero when the static field holds null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// TransferLocalRef hands that local reference to the wrapper, which then owns and
				// releases it, so no DeleteLocalRef follows here.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Starts as IntPtr.Zero; the Creator getter fills it on the first read.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/field[@name='mApprovalUrl']"
		[Register ("mApprovalUrl")]
		protected string MApprovalUrl {
			get {
				// Reads and writes go straight to the Java instance field and skip any Java getter
				// or setter, so no logic Java attaches to those methods runs here.
				if (mApprovalUrl_jfieldId == IntPtr.Zero)
					mApprovalUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "mApprovalUrl", "Ljava/lang/String;");
				// Handle is this object's own Java reference, so the field is read from this
				// instance. Reading before a constructor has attached a handle cannot reach any
				// Java object.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mApprovalUrl_jfieldId);
				// The string is copied out into a managed string, and the local reference is
				// released as part of the transfer.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mApprovalUrl_jfieldId == IntPtr.Zero)
					mApprovalUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "mApprovalUrl", "Ljava/lang/String;");
				// A new Java string is made for the value. The Java field keeps its own reference
				// once SetField stores it, so the local one can be freed right after.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Any other holder of the old field value still sees the old string; only this
					// instance's field changes.
					JNIEnv.SetField (Handle, mApprovalUrl_jfieldId, native_value);
				} finally {
					// Runs even when SetField throws, so the temporary local reference is always
					// freed and repeated writes do not fill the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Shared by the getter and setter; whichever of them runs first fills it.
		/// </summary>
		static IntPtr mApprovalUrl_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/field[@name='mTokenQueryParamKey']"
		[Register ("mTokenQueryParamKey")]
		protected string MTokenQueryParamKey {
			// Same direct field access as MApprovalUrl, aimed at the Java field holding a query
			// parameter key.
			get {
				if (mTokenQueryParamKey_jfieldId == IntPtr.Zero)
					mTokenQueryParamKey_jfieldId = JNIEnv.GetFieldID (class_ref, "mTokenQueryParamKey", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mTokenQueryParamKey_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mTokenQueryParamKey_jfieldId == IntPtr.Zero)
					mTokenQueryParamKey_jfieldId = JNIEnv.GetFieldID (class_ref, "mTokenQueryParamKey", "Ljava/lang/String;");
				// The local string reference lives only for the length of the SetField call; the
				// finally below frees it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, mTokenQueryParamKey_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Field ID cache shared by both accessors of MTokenQueryParamKey.
		/// </summary>
		static IntPtr mTokenQueryParamKey_jfieldId;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/constructor[@name='CheckoutRequest' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CheckoutRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be present when the wrapper is being built for an existing Java
			// object; creating a second Java instance then would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own registered Java type.
			// StartCreateInstance with GetType() makes that object, so Java-side virtual calls
			// reach the subclass overrides.
			if (GetType () != typeof (CheckoutRequest)) {
				// The handle is attached before FinishCreateInstance runs the Java constructor.
				// Java code running inside that constructor can then already find this managed
				// peer.
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "()V"),
					JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The no-argument constructor ID is looked up once and kept in id_ctor for every later
			// plain CheckoutRequest.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Plain CheckoutRequest instances are built from class_ref directly, with the cached
			// constructor ID, instead of by type name.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object that was just allocated.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Zero until the first plain CheckoutRequest is constructed.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/constructor[@name='CheckoutRequest' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		protected unsafe CheckoutRequest (global::Android.OS.Parcel source) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the no-argument constructor, for an object that already has its
			// Java handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The array holds a single slot, for the Parcel. It lives on the stack only for
				// the length of this constructor.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (source);
				// A subclass is created by type and signature string, as in the no-argument
				// constructor, so it gets its own registered Java type.
				if (GetType () != typeof (CheckoutRequest)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/os/Parcel;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/os/Parcel;)V", __args);
					return;
				}

				// The Parcel constructor's ID is cached apart from id_ctor because the two
				// signatures differ.
				if (id_ctor_Landroid_os_Parcel_ == IntPtr.Zero)
					id_ctor_Landroid_os_Parcel_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/os/Parcel;)V");
				// Attaching the handle and then finishing creation happens in the same order as
				// the no-argument path, with the Parcel passed through to the Java constructor.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_os_Parcel_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_os_Parcel_, __args);
			} finally {
				// JValue holds only the raw handle of source. KeepAlive stops the Parcel wrapper
				// from being collected and its handle released while Java still reads from it.
				GC.KeepAlive (source);
			}
		}

		/// <summary>
		/// Filled on the first plain CheckoutRequest built from a Parcel.
		/// </summary>
		static IntPtr id_ctor_Landroid_os_Parcel_;

		/// <summary>
		/// Holds the delegate once it is made, so every later registration reuses one object
		/// instead of creating another.
		/// </summary>
		static Delegate cb_getPairingId;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on PairingId names this method. The runtime calls it by that name
		/// when a Java type backing a managed subclass binds its native getPairingId method.
		/// </summary>
		static Delegate GetGetPairingIdHandler ()
		{
			if (cb_getPairingId == null)
				cb_getPairingId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPairingId);
			return cb_getPairingId;
		}

		/// <summary>
		/// Entry point when Java calls getPairingId on an object backed by a managed subclass, so
		/// an overridden PairingId answers the Java call.
		/// </summary>
		static IntPtr n_GetPairingId (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling JNI frame; the wrapper
			// found or made for it must not free that reference.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string becomes a new Java string, and its local reference is returned to
			// Java as the method result.
			return JNIEnv.NewString (__this.PairingId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the virtual getPairingId ID. The non-virtual branch below looks its ID up on
		/// every call instead.
		/// </summary>
		static IntPtr id_getPairingId;
		public virtual unsafe string PairingId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='getPairingId' and count(parameter)=0]"
			[Register ("getPairingId", "()Ljava/lang/String;", "GetGetPairingIdHandler")]
			get {
				// Looks up getPairingId on class_ref once; the ID then serves every virtual call.
				if (id_getPairingId == IntPtr.Zero)
					id_getPairingId = JNIEnv.GetMethodID (class_ref, "getPairingId", "()Ljava/lang/String;");

				// An exact CheckoutRequest gets a normal virtual Java call. A subclass gets a
				// non-virtual call on ThresholdClass, because a virtual one would hit the
				// subclass's Java override, come back through n_GetPairingId into this getter and
				// loop.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPairingId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPairingId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_approvalURL_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_ApprovalURL_Ljava_lang_String_ in a delegate the runtime can register as
		/// the native approvalURL of a managed subclass's Java type.
		/// </summary>
		static Delegate GetApprovalURL_Ljava_lang_String_Handler ()
		{
			if (cb_approvalURL_Ljava_lang_String_ == null)
				cb_approvalURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApprovalURL_Ljava_lang_String_);
			return cb_approvalURL_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed callback for approvalURL; it unwraps the receiver and the string
		/// argument, then calls the managed method.
		/// </summary>
		static IntPtr n_ApprovalURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_approvalURL)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is copied into a managed string; DoNotTransfer leaves the caller's
			// local reference alone.
			string approvalURL = JNIEnv.GetString (native_approvalURL, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a fresh local reference to the Java object behind the
			// managed result, which the JNI caller then owns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ApprovalURL (approvalURL));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the virtual approvalURL call, set on first use.
		/// </summary>
		static IntPtr id_approvalURL_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='approvalURL' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("approvalURL", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;", "GetApprovalURL_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest ApprovalURL (string approvalURL)
		{
			// The Java method returns a CheckoutRequest, so its result comes back as a wrapper
			// around whatever object Java returns.
			if (id_approvalURL_Ljava_lang_String_ == IntPtr.Zero)
				id_approvalURL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "approvalURL", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;");
			// A local Java string is made for the argument. The finally below frees it whether the
			// call returns or throws.
			IntPtr native_approvalURL = JNIEnv.NewString (approvalURL);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_approvalURL);
				global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __ret;
				// The dispatch choice matches PairingId: virtual for an exact CheckoutRequest,
				// non-virtual on ThresholdClass for a managed subclass, so it does not call back
				// into itself.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (JNIEnv.CallObjectMethod  (Handle, id_approvalURL_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "approvalURL", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Only the temporary string is freed; the returned object's reference was handed
				// to its wrapper by TransferLocalRef.
				JNIEnv.DeleteLocalRef (native_approvalURL);
			}
		}

		static Delegate cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate through which Java reaches a managed override of
		/// getBrowserSwitchRecipe.
		/// </summary>
		static Delegate GetGetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler ()
		{
			if (cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == null)
				cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_);
			return cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		}

		/// <summary>
		/// Called from Java with a config reference; it wraps the config without taking ownership
		/// and forwards it to the managed method.
		/// </summary>
		static IntPtr n_GetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_config)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject returns a wrapper for the Java config; DoNotTransfer keeps the caller's
			// reference valid after this call.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (native_config, JniHandleOwnership.DoNotTransfer);
			// The managed Recipe result goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetBrowserSwitchRecipe (config));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled on the first virtual call to getBrowserSwitchRecipe.
		/// </summary>
		static IntPtr id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='getBrowserSwitchRecipe' and count(parameter)=1 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.config.OtcConfiguration']]"
		[Register ("getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe GetBrowserSwitchRecipe (global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config)
		{
			// This method overrides a Request member, so a caller holding a base Request still
			// lands here, and from here the Java implementation runs.
			if (id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			try {
				JValue* __args = stackalloc JValue [1];
				// new JValue(config) stores only the raw Java handle of config, which is why
				// config is kept alive in the finally below.
				__args [0] = new JValue (config);
				global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __ret;
				// The same virtual or non-virtual choice as the other wrappers, keyed on whether
				// the runtime type is exactly CheckoutRequest.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallObjectMethod  (Handle, id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Stops the config wrapper from being collected, and its handle released, before
				// Java returns.
				GC.KeepAlive (config);
			}
		}

		static Delegate cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate that binds the native getBrowserSwitchUrl of a managed
		/// subclass's Java type to the callback below.
		/// </summary>
		static Delegate GetGetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler ()
		{
			if (cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == null)
				cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_);
			return cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		}

		/// <summary>
		/// Java-to-managed path for getBrowserSwitchUrl: it wraps the context and config without
		/// owning them and calls the managed override.
		/// </summary>
		static IntPtr n_GetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_config)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (native_config, JniHandleOwnership.DoNotTransfer);
			// The returned managed string becomes a new Java string, whose local reference passes
			// to the JNI caller.
			IntPtr __ret = JNIEnv.NewString (__this.GetBrowserSwitchUrl (context, config));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the virtual call, set on first use.
		/// </summary>
		static IntPtr id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='getBrowserSwitchUrl' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.config.OtcConfiguration']]"
		[Register ("getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;", "GetGetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override unsafe string GetBrowserSwitchUrl (global::Android.Content.Context context, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config)
		{
			// Resolves getBrowserSwitchUrl on class_ref once; the Java method takes a Context and
			// a configuration and returns a String.
			if (id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;");
			try {
				// Two slots, context first and config second, matching the order in the JNI
				// signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (config);
				string __ret;
				// Picks virtual or non-virtual dispatch on the Java side. The Java String result
				// is copied into a managed string, and its local reference is freed through
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Both arguments are kept alive until the call has returned, because the stack
				// array holds only their raw handles.
				GC.KeepAlive (context);
				GC.KeepAlive (config);
			}
		}

		static Delegate cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the native getRecipeToExecute of a managed subclass's Java type.
		/// </summary>
		static Delegate GetGetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler ()
		{
			if (cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == null)
				cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_);
			return cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		}

		/// <summary>
		/// Entry point for Java calling getRecipeToExecute on an object backed by a managed
		/// subclass.
		/// </summary>
		static IntPtr n_GetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_config)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (native_config, JniHandleOwnership.DoNotTransfer);
			// The managed Recipe is returned to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetRecipeToExecute (context, config));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled on the first virtual getRecipeToExecute call.
		/// </summary>
		static IntPtr id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='getRecipeToExecute' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.config.OtcConfiguration']]"
		[Register ("getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe GetRecipeToExecute (global::Android.Content.Context context, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config)
		{
			// Caches the virtual method ID. The call takes the same Context and configuration as
			// getBrowserSwitchUrl but returns a Recipe object instead of a String.
			if (id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (config);
				global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __ret;
				// Dispatch follows ThresholdType as in every other wrapper; the Recipe result is
				// wrapped and takes over the returned local reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallObjectMethod  (Handle, id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Keeps context and config reachable until Java has finished with their handles.
				GC.KeepAlive (context);
				GC.KeepAlive (config);
			}
		}

		static Delegate cb_pairingId_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the two-argument Java pairingId, which the managed method
		/// InvokePairingId(Context, string) overrides.
		/// </summary>
		static Delegate GetInvokePairingId_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_pairingId_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_pairingId_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokePairingId_Landroid_content_Context_Ljava_lang_String_);
			return cb_pairingId_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for the two-argument pairingId; it unwraps the context and copies
		/// the string before calling the managed method.
		/// </summary>
		static IntPtr n_InvokePairingId_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_pairingId)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string pairingId = JNIEnv.GetString (native_pairingId, JniHandleOwnership.DoNotTransfer);
			// The CheckoutRequest that the managed method returns goes back to Java as a new local
			// reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokePairingId (context, pairingId));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached apart from the one-argument overload because the signatures differ.
		/// </summary>
		static IntPtr id_pairingId_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='pairingId' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("pairingId", "(Landroid/content/Context;Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;", "GetInvokePairingId_Landroid_content_Context_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest InvokePairingId (global::Android.Content.Context context, string pairingId)
		{
			if (id_pairingId_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_pairingId_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "pairingId", "(Landroid/content/Context;Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;");
			// The Java string for pairingId is made before the argument array, because the array
			// holds its raw handle.
			IntPtr native_pairingId = JNIEnv.NewString (pairingId);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context);
			__args [1] = new JValue (native_pairingId);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __ret;
			// The call is virtual for an exact CheckoutRequest and non-virtual on ThresholdClass
			// for a managed subclass, so a subclass override is not entered again.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (JNIEnv.CallObjectMethod  (Handle, id_pairingId_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pairingId", "(Landroid/content/Context;Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;"), __args), JniHandleOwnership.TransferLocalRef);
			// Frees the temporary Java string, then keeps context alive up to this point. Both
			// happen after the call and only when it returns normally.
			JNIEnv.DeleteLocalRef (native_pairingId);
			GC.KeepAlive (context);
			return __ret;
		}

		static Delegate cb_pairingId_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate for the one-argument Java pairingId overload.
		/// </summary>
		static Delegate GetInvokePairingId_Ljava_lang_String_Handler ()
		{
			if (cb_pairingId_Ljava_lang_String_ == null)
				cb_pairingId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokePairingId_Ljava_lang_String_);
			return cb_pairingId_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for the one-argument pairingId: it copies the string argument and
		/// calls the managed overload marked Obsolete.
		/// </summary>
		static IntPtr n_InvokePairingId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pairingId)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string pairingId = JNIEnv.GetString (native_pairingId, JniHandleOwnership.DoNotTransfer);
			// The returned CheckoutRequest is handed back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokePairingId (pairingId));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID cache for the one-argument overload, set on first use.
		/// </summary>
		static IntPtr id_pairingId_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='pairingId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Obsolete ("deprecated")]
		[Register ("pairingId", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;", "GetInvokePairingId_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest InvokePairingId (string pairingId)
		{
			// Marked Obsolete on the managed side. The two-argument InvokePairingId, which also
			// takes a Context, is the other way to set a pairing ID.
			if (id_pairingId_Ljava_lang_String_ == IntPtr.Zero)
				id_pairingId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "pairingId", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;");
			// The temporary Java string is freed in the finally below, whatever the outcome of the
			// call.
			IntPtr native_pairingId = JNIEnv.NewString (pairingId);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_pairingId);
				global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __ret;
				// The same dispatch rule as every other wrapper in this class.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (JNIEnv.CallObjectMethod  (Handle, id_pairingId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pairingId", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/CheckoutRequest;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Only the argument string is freed; the result object's reference was handed to
				// its wrapper.
				JNIEnv.DeleteLocalRef (native_pairingId);
			}
		}

		static Delegate cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that binds the native parseBrowserResponse of a managed subclass's
		/// Java type.
		/// </summary>
		static Delegate GetParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_Handler ()
		{
			if (cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ == null)
				cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_);
			return cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
		}

		/// <summary>
		/// Entry point for Java calling parseBrowserResponse on an object backed by a managed
		/// subclass; it unwraps the inspector and the URI before delegating.
		/// </summary>
		static IntPtr n_ParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contextInspector, IntPtr native_uri)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector> (native_contextInspector, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer);
			// The managed Result is returned to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ParseBrowserResponse (contextInspector, uri));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled on the first virtual parseBrowserResponse call.
		/// </summary>
		static IntPtr id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='parseBrowserResponse' and count(parameter)=2 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='android.net.Uri']]"
		[Register ("parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;", "GetParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_Handler")]
		public override unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Result ParseBrowserResponse (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Android.Net.Uri uri)
		{
			// Overrides the Request member, so the browser-return URI is parsed by the Java
			// implementation into a Result object.
			if (id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ == IntPtr.Zero)
				id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (contextInspector);
				__args [1] = new JValue (uri);
				global::Com.Paypal.Android.Sdk.Onetouch.Core.Result __ret;
				// The Result that comes back is wrapped with TransferLocalRef, so its wrapper owns
				// the returned reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallObjectMethod  (Handle, id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Keeps both argument wrappers alive until Java is done reading their handles.
				GC.KeepAlive (contextInspector);
				GC.KeepAlive (uri);
			}
		}

		static Delegate cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the void trackFpti callback; it is an Action because the Java
		/// method returns nothing.
		/// </summary>
		static Delegate GetTrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler ()
		{
			if (cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == null)
				cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_);
			return cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		}

		/// <summary>
		/// Java-to-managed path for trackFpti; it unwraps all three arguments without owning them
		/// and calls the managed override.
		/// </summary>
		static void n_TrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_trackingPoint, IntPtr native_protocol)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint trackingPoint = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint> (native_trackingPoint, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol protocol = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol> (native_protocol, JniHandleOwnership.DoNotTransfer);
			// Returns nothing, so no reference goes back to Java.
			__this.TrackFpti (context, trackingPoint, protocol);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the virtual trackFpti call.
		/// </summary>
		static IntPtr id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='trackFpti' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.fpti.TrackingPoint'] and parameter[3][@type='com.paypal.android.sdk.onetouch.core.enums.Protocol']]"
		[Register ("trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V", "GetTrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler")]
		public override unsafe void TrackFpti (global::Android.Content.Context context, global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint trackingPoint, global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol protocol)
		{
			// Resolves trackFpti, which takes a context, a tracking point and a protocol value and
			// returns void.
			if (id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == IntPtr.Zero)
				id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNIEnv.GetMethodID (class_ref, "trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V");
			try {
				// Three slots, in the order of the JNI signature: context, trackingPoint,
				// protocol.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (trackingPoint);
				__args [2] = new JValue (protocol);
				// CallVoidMethod has no result to wrap; the usual choice between virtual and
				// non-virtual dispatch still applies.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V"), __args);
			} finally {
				// All three arguments stay reachable until Java returns, because the array held
				// only their raw handles.
				GC.KeepAlive (context);
				GC.KeepAlive (trackingPoint);
				GC.KeepAlive (protocol);
			}
		}

		static Delegate cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for validateV1V2Response; its managed signature returns bool to
		/// match the Java boolean.
		/// </summary>
		static Delegate GetValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_Handler ()
		{
			if (cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ == null)
				cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_ValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_);
			return cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java-to-managed path for validateV1V2Response: it wraps the inspector and the Bundle of
		/// extras and returns the managed verdict directly.
		/// </summary>
		static bool n_ValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contextInspector, IntPtr native_extras)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.CheckoutRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector> (native_contextInspector, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle extras = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extras, JniHandleOwnership.DoNotTransfer);
			// A bool needs no reference handling, so the result goes back to Java as is.
			bool __ret = __this.ValidateV1V2Response (contextInspector, extras);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled on the first virtual validateV1V2Response call.
		/// </summary>
		static IntPtr id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core']/class[@name='CheckoutRequest']/method[@name='validateV1V2Response' and count(parameter)=2 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.base.ContextInspector'] and parameter[2][@type='android.os.Bundle']]"
		[Register ("validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z", "GetValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_Handler")]
		public override unsafe bool ValidateV1V2Response (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Android.OS.Bundle extras)
		{
			// The JNI signature ends in Z, so the Java method returns a primitive boolean and not
			// an object.
			if (id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ == IntPtr.Zero)
				id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (contextInspector);
				__args [1] = new JValue (extras);
				bool __ret;
				// Call(Nonvirtual)BooleanMethod gives the Java boolean, which is cast to bool; the
				// dispatch choice follows ThresholdType as elsewhere.
				if (GetType () == ThresholdType)
					__ret = (bool) JNIEnv.CallBooleanMethod  (Handle, id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_, __args);
				else
					__ret = (bool) JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z"), __args);
				return __ret;
			} finally {
				// Keeps the inspector and extras alive until the Java check has finished with
				// their handles.
				GC.KeepAlive (contextInspector);
				GC.KeepAlive (extras);
			}
		}

	}
}
