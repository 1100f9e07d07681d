/*
 * Wraps a Java AuthorizationRequest object so C# code can construct it, read its privacy URL,
 * scope string, user agreement URL and payload attributes, chain calls such as WithScopeValue, and
 * run the browser-switch, response-parsing, validation and tracking methods it overrides from
 * Request. Each managed call looks up and caches a JNI method ID in a static field, then calls
 * into Java through JNIEnv, choosing a virtual or nonvirtual call by comparing GetType() with
 * ThresholdType. In the other direction, each Register attribute names a Get…Handler method whose
 * cached delegate points at an n_ callback, so Java calls on a managed subclass's peer land in the
 * C# override. Arguments and results cross the boundary as JNI handles, and JniHandleOwnership
 * states at each step who releases them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core {
	/// <summary>
	/// Maps this C# type to the Java class at the given path; DoNotGenerateAcw=true tells the
	/// Xamarin.Android build not to create a Java callable wrapper for this type, since the Java
	/// class it names is used directly.
	/// </summary>
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/AuthorizationRequest", DoNotGenerateAcw=true)]
	public class AuthorizationRequest : global::Com.Paypal.Android.Sdk.Onetouch.Core.Request, global::Android.OS.IParcelable
	{

		/// <summary>
		/// Exposes the Java class's static CREATOR field, the Parcelable factory Android uses to
		/// rebuild objects from a Parcel; the new modifier hides any inherited Creator member of
		/// the same name. The field ID is cached after the first lookup, but the field value is
		/// read from Java on every access.
		/// </summary>
		[global::Android.Runtime.Register ("CREATOR")]
		public new static global::Android.OS.IParcelableCreator Creator {
			get {
				// A zero ID means the lookup has not run yet; every later access reuses the cached
				// ID, which stays valid while the class is loaded.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// TransferLocalRef hands the local reference returned by GetStaticObjectField to
				// the wrapper, so the caller does not delete it and repeated reads do not pile up
				// local references.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FindClass stores the class reference in java_class_handle on the first call and returns
		/// the stored value afterwards, so every method ID lookup below shares one class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/AuthorizationRequest", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the level of the hierarchy this wrapper covers;
		/// every member below compares GetType() with ThresholdType to pick between a virtual call
		/// and a nonvirtual call on ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AuthorizationRequest); }
		}

		/// <summary>
		/// Called by the runtime to wrap a Java object that already exists from its handle;
		/// transfer says whether the new wrapper takes ownership of that reference.
		/// </summary>
		protected AuthorizationRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java AuthorizationRequest from a Context. The base call passes
		/// IntPtr.Zero, so no Java object is attached when this body starts.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public AuthorizationRequest (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached to this instance, so the
			// constructor returns rather than create a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the Java object must be an instance of that subclass's own
			// Java peer class, found from GetType(), so Java calls to overridden methods reach the
			// managed overrides; the constructor is resolved by signature because the cached ID
			// belongs to AuthorizationRequest itself.
			if (GetType () != typeof (AuthorizationRequest)) {
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (context)),
					JniHandleOwnership.TransferLocalRef);
				// Creation is split in two: StartCreateInstance allocates the object and SetHandle
				// binds it to this wrapper before FinishCreateInstance runs the Java constructor,
				// so callbacks made during construction can already find this managed instance.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (context));
				return;
			}

			// Exact type: the Java object is a plain AuthorizationRequest, and its constructor ID
			// is cached for later instances.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (context)),
				JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, new JValue (context));
			// Keeps context reachable until the Java constructor has returned, so its wrapper
			// cannot be collected while Java still uses the reference taken from it.
			GC.KeepAlive (context);
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of getAdditionalPayloadAttributes, created on
		/// first request and then reused; the same lazy pattern backs every cb_ field in this
		/// class.
		/// </summary>
		static Delegate cb_getAdditionalPayloadAttributes;
		/// <summary>
		/// Named in the Register attribute of AdditionalPayloadAttributes; the runtime calls it
		/// when a managed subclass overrides that property, to get the native entry point Java will
		/// call. JNINativeWrapper.CreateDelegate wraps n_GetAdditionalPayloadAttributes with the
		/// runtime's boundary exception handling.
		/// </summary>
		static Delegate GetGetAdditionalPayloadAttributesHandler ()
		{
			if (cb_getAdditionalPayloadAttributes == null)
				cb_getAdditionalPayloadAttributes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAdditionalPayloadAttributes);
			return cb_getAdditionalPayloadAttributes;
		}

		/// <summary>
		/// Runs when Java calls getAdditionalPayloadAttributes on the peer of a managed subclass.
		/// DoNotTransfer leaves native__this owned by the Java caller; the wrapper found is the
		/// managed instance, so the property read reaches the override, and ToLocalJniHandle turns
		/// the dictionary into a Java Map reference for the caller.
		/// </summary>
		static IntPtr n_GetAdditionalPayloadAttributes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.AdditionalPayloadAttributes);
		}

		/// <summary>
		/// Reads the Java Map returned by getAdditionalPayloadAttributes as a string-to-string
		/// dictionary; FromJniHandle with TransferLocalRef takes over the local reference. Being
		/// protected, it can be read from C# only in this class and its subclasses.
		/// </summary>
		protected virtual global::System.Collections.Generic.IDictionary<string, string> AdditionalPayloadAttributes {
			[global::Android.Runtime.Register ("getAdditionalPayloadAttributes", "()Ljava/util/Map;", "GetGetAdditionalPayloadAttributesHandler")]
			get
			{
				if (id_getAdditionalPayloadAttributes == IntPtr.Zero)
					id_getAdditionalPayloadAttributes = JNIEnv.GetMethodID (class_ref, "getAdditionalPayloadAttributes", "()Ljava/util/Map;");
				// Exact type: an ordinary virtual JNI call. Subclass: a nonvirtual call to
				// AuthorizationRequest's own Java method. For example, if a subclass overrides
				// this property and calls base, GetType() differs from ThresholdType; a virtual
				// call would reach the subclass's Java peer, come back through
				// n_GetAdditionalPayloadAttributes into the override and repeat, while the
				// nonvirtual call runs the Java implementation once. This branch looks up its
				// method ID on each call.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAdditionalPayloadAttributes), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAdditionalPayloadAttributes", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed path of getPrivacyUrl, filled on first use by the
		/// handler below.
		/// </summary>
		static Delegate cb_getPrivacyUrl;
		static Delegate GetGetPrivacyUrlHandler ()
		{
			if (cb_getPrivacyUrl == null)
				cb_getPrivacyUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrivacyUrl);
			return cb_getPrivacyUrl;
		}

		/// <summary>
		/// Java-to-managed entry for getPrivacyUrl; NewString copies the C# result into a new Java
		/// string that the Java caller receives.
		/// </summary>
		static IntPtr n_GetPrivacyUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PrivacyUrl);
		}

		/// <summary>
		/// Returns the Java getPrivacyUrl result as a C# string; GetString with TransferLocalRef
		/// also releases the local reference the call returned. Subclass calls take the nonvirtual
		/// branch for the reason given on AdditionalPayloadAttributes.
		/// </summary>
		public virtual global::System.String PrivacyUrl {
			[global::Android.Runtime.Register ("getPrivacyUrl", "()Ljava/lang/String;", "GetGetPrivacyUrlHandler")]
			get
			{
				if (id_getPrivacyUrl == IntPtr.Zero)
					id_getPrivacyUrl = JNIEnv.GetMethodID (class_ref, "getPrivacyUrl", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPrivacyUrl), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrivacyUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getScopeString, filled on first use by the handler below.
		/// </summary>
		static Delegate cb_getScopeString;
		static Delegate GetGetScopeStringHandler ()
		{
			if (cb_getScopeString == null)
				cb_getScopeString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScopeString);
			return cb_getScopeString;
		}

		/// <summary>
		/// Java-to-managed entry for getScopeString; the Java caller receives a new Java string
		/// built from the managed ScopeString.
		/// </summary>
		static IntPtr n_GetScopeString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ScopeString);
		}

		/// <summary>
		/// Returns the Java getScopeString result as a C# string, with the same cached ID and
		/// threshold dispatch as PrivacyUrl.
		/// </summary>
		public virtual global::System.String ScopeString {
			[global::Android.Runtime.Register ("getScopeString", "()Ljava/lang/String;", "GetGetScopeStringHandler")]
			get
			{
				if (id_getScopeString == IntPtr.Zero)
					id_getScopeString = JNIEnv.GetMethodID (class_ref, "getScopeString", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getScopeString), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScopeString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getUserAgreementUrl, filled on first use by the handler below.
		/// </summary>
		static Delegate cb_getUserAgreementUrl;
		static Delegate GetGetUserAgreementUrlHandler ()
		{
			if (cb_getUserAgreementUrl == null)
				cb_getUserAgreementUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserAgreementUrl);
			return cb_getUserAgreementUrl;
		}

		/// <summary>
		/// Java-to-managed entry for getUserAgreementUrl; the result is copied into a new Java
		/// string for the caller.
		/// </summary>
		static IntPtr n_GetUserAgreementUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.UserAgreementUrl);
		}

		/// <summary>
		/// Returns the Java getUserAgreementUrl result as a C# string, with the same cached ID and
		/// threshold dispatch as PrivacyUrl.
		/// </summary>
		public virtual global::System.String UserAgreementUrl {
			[global::Android.Runtime.Register ("getUserAgreementUrl", "()Ljava/lang/String;", "GetGetUserAgreementUrlHandler")]
			get
			{
				if (id_getUserAgreementUrl == IntPtr.Zero)
					id_getUserAgreementUrl = JNIEnv.GetMethodID (class_ref, "getUserAgreementUrl", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getUserAgreementUrl), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUserAgreementUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getBrowserSwitchRecipe; its Func takes three IntPtr inputs, the JNI
		/// environment, the object and the configuration, and returns one IntPtr.
		/// </summary>
		static Delegate cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		static Delegate GetGetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler ()
		{
			if (cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == null)
				cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_);
			return cb_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		}

		/// <summary>
		/// Wraps both handles with DoNotTransfer because the Java caller still owns them, calls the
		/// managed GetBrowserSwitchRecipe, and returns the Recipe as a new local reference through
		/// ToLocalJniHandle.
		/// </summary>
		static IntPtr n_GetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_config)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (native_config, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetBrowserSwitchRecipe (config));
			return __ret;
		}

		/// <summary>
		/// Overrides the base Request method by calling Java getBrowserSwitchRecipe with the
		/// configuration and wrapping the Recipe it returns; the Java implementation decides the
		/// result.
		/// </summary>
		[global::Android.Runtime.Register ("getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe GetBrowserSwitchRecipe (global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config)
		{
			if (id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallObjectMethod (Handle, id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, new JValue (config)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserSwitchRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), new JValue (config)), JniHandleOwnership.TransferLocalRef);
			// Keeps the config wrapper alive until the Java call has finished using its reference.
			GC.KeepAlive (config);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for getBrowserSwitchUrl, whose Func takes four IntPtr inputs:
		/// environment, object, Context and configuration.
		/// </summary>
		static Delegate cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		static Delegate GetGetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler ()
		{
			if (cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == null)
				cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_);
			return cb_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		}

		/// <summary>
		/// Wraps the Context and configuration handles without taking ownership, calls the managed
		/// GetBrowserSwitchUrl, and hands the string back as a new Java string.
		/// </summary>
		static IntPtr n_GetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_config)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (native_config, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetBrowserSwitchUrl (context, config));
			return __ret;
		}

		/// <summary>
		/// Calls Java getBrowserSwitchUrl with a Context and configuration and converts the
		/// returned Java string to C#; GetString with TransferLocalRef releases the local
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;", "GetGetBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override global::System.String GetBrowserSwitchUrl (global::Android.Content.Context context, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config)
		{
			if (id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;");
			global::System.String __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, new JValue (context), new JValue (config)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserSwitchUrl", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Ljava/lang/String;"), new JValue (context), new JValue (config)), JniHandleOwnership.TransferLocalRef);
			// Both arguments stay reachable until the call has returned; without these, a wrapper
			// with no later use could be collected mid-call.
			GC.KeepAlive (context);
			GC.KeepAlive (config);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for getRecipeToExecute, same shape as the getBrowserSwitchUrl cache but
		/// returning an object handle.
		/// </summary>
		static Delegate cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		static Delegate GetGetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler ()
		{
			if (cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == null)
				cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_);
			return cb_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		}

		/// <summary>
		/// Java-to-managed entry for getRecipeToExecute; arguments are wrapped without taking
		/// ownership and the Recipe is returned as a new local reference.
		/// </summary>
		static IntPtr n_GetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_config)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (native_config, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetRecipeToExecute (context, config));
			return __ret;
		}

		/// <summary>
		/// Calls Java getRecipeToExecute for this Context and configuration and wraps the Recipe it
		/// returns; the nonvirtual branch serves managed subclasses that call base.
		/// </summary>
		[global::Android.Runtime.Register ("getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_Handler")]
		public override global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe GetRecipeToExecute (global::Android.Content.Context context, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration config)
		{
			if (id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ == IntPtr.Zero)
				id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_ = JNIEnv.GetMethodID (class_ref, "getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallObjectMethod (Handle, id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_, new JValue (context), new JValue (config)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRecipeToExecute", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), new JValue (context), new JValue (config)), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (context);
			GC.KeepAlive (config);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for parseBrowserResponse, which takes a ContextInspector and a Uri.
		/// </summary>
		static Delegate cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
		static Delegate GetParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_Handler ()
		{
			if (cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ == null)
				cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_);
			return cb_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
		}

		/// <summary>
		/// Java-to-managed entry for parseBrowserResponse; the Result from the managed override
		/// goes back as a new local reference.
		/// </summary>
		static IntPtr n_ParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contextInspector, IntPtr native_uri)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector> (native_contextInspector, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Uri uri = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_uri, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ParseBrowserResponse (contextInspector, uri));
			return __ret;
		}

		/// <summary>
		/// Passes a ContextInspector and a Uri to Java parseBrowserResponse and wraps the Result it
		/// returns.
		/// </summary>
		[global::Android.Runtime.Register ("parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;", "GetParseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_Handler")]
		public override global::Com.Paypal.Android.Sdk.Onetouch.Core.Result ParseBrowserResponse (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Android.Net.Uri uri)
		{
			if (id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ == IntPtr.Zero)
				id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;");
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Result __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallObjectMethod (Handle, id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_, new JValue (contextInspector), new JValue (uri)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Result> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parseBrowserResponse", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/net/Uri;)Lcom/paypal/android/sdk/onetouch/core/Result;"), new JValue (contextInspector), new JValue (uri)), JniHandleOwnership.TransferLocalRef);
			// Keeps both argument wrappers reachable until the Java call has returned.
			GC.KeepAlive (contextInspector);
			GC.KeepAlive (uri);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the Java method privacyUrl(String), which is separate from
		/// getPrivacyUrl read by the PrivacyUrl property.
		/// </summary>
		static Delegate cb_privacyUrl_Ljava_lang_String_;
		static Delegate GetInvokePrivacyUrl_Ljava_lang_String_Handler ()
		{
			if (cb_privacyUrl_Ljava_lang_String_ == null)
				cb_privacyUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokePrivacyUrl_Ljava_lang_String_);
			return cb_privacyUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for privacyUrl(String): the incoming Java string is copied to C#
		/// without taking ownership, and the AuthorizationRequest returned by the managed method
		/// goes back as a new local reference.
		/// </summary>
		static IntPtr n_InvokePrivacyUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_privacyUrl)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string privacyUrl = JNIEnv.GetString (native_privacyUrl, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokePrivacyUrl (privacyUrl));
			return __ret;
		}

		/// <summary>
		/// Calls Java privacyUrl(String) and wraps whatever AuthorizationRequest Java returns,
		/// which lets callers chain further calls on the result.
		/// </summary>
		[global::Android.Runtime.Register ("privacyUrl", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;", "GetInvokePrivacyUrl_Ljava_lang_String_Handler")]
		public virtual global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest InvokePrivacyUrl (string privacyUrl)
		{
			if (id_privacyUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_privacyUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "privacyUrl", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;");
			// A C# string has no Java handle, so a Java copy is made here; the finally block
			// deletes this local reference whether the call returns or throws, so the thread's
			// local reference table does not grow.
			IntPtr native_privacyUrl = JNIEnv.NewString (privacyUrl);
			try {
				global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallObjectMethod (Handle, id_privacyUrl_Ljava_lang_String_, new JValue (native_privacyUrl)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "privacyUrl", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;"), new JValue (native_privacyUrl)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_privacyUrl);
			}
		}

		/// <summary>
		/// Delegate cache for trackFpti; it is an Action rather than a Func because the Java method
		/// returns void.
		/// </summary>
		static Delegate cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		static Delegate GetTrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler ()
		{
			if (cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == null)
				cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_);
			return cb_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		}

		/// <summary>
		/// Java-to-managed entry for trackFpti: wraps all three argument handles without taking
		/// ownership and forwards them to the managed TrackFpti; nothing is returned to Java.
		/// </summary>
		static void n_TrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_trackingPoint, IntPtr native_protocol)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint trackingPoint = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint> (native_trackingPoint, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol protocol = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol> (native_protocol, JniHandleOwnership.DoNotTransfer);
			__this.TrackFpti (context, trackingPoint, protocol);
		}

		/// <summary>
		/// Passes a Context, a TrackingPoint and a Protocol to Java trackFpti; Protocol is carried
		/// as a Java object wrapper like the other arguments.
		/// </summary>
		[global::Android.Runtime.Register ("trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V", "GetTrackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_Handler")]
		public override void TrackFpti (global::Android.Content.Context context, global::Com.Paypal.Android.Sdk.Onetouch.Core.Fpti.TrackingPoint trackingPoint, global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol protocol)
		{
			if (id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ == IntPtr.Zero)
				id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_ = JNIEnv.GetMethodID (class_ref, "trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V");
			// Exact type: a virtual call followed by an early return.
			if (GetType () == ThresholdType) {
				JNIEnv.CallVoidMethod (Handle, id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_, new JValue (context), new JValue (trackingPoint), new JValue (protocol));
				return;
			}
			// Subclass path: a nonvirtual call to AuthorizationRequest's trackFpti, with the
			// method ID looked up on each call.
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "trackFpti", "(Landroid/content/Context;Lcom/paypal/android/sdk/onetouch/core/fpti/TrackingPoint;Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;)V"), new JValue (context), new JValue (trackingPoint), new JValue (protocol));
			GC.KeepAlive (context);
			GC.KeepAlive (trackingPoint);
			GC.KeepAlive (protocol);
		}

		/// <summary>
		/// Delegate cache for the Java method userAgreementUrl(String).
		/// </summary>
		static Delegate cb_userAgreementUrl_Ljava_lang_String_;
		static Delegate GetInvokeUserAgreementUrl_Ljava_lang_String_Handler ()
		{
			if (cb_userAgreementUrl_Ljava_lang_String_ == null)
				cb_userAgreementUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeUserAgreementUrl_Ljava_lang_String_);
			return cb_userAgreementUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for userAgreementUrl(String); the string argument is copied to C#
		/// and the returned AuthorizationRequest goes back as a new local reference.
		/// </summary>
		static IntPtr n_InvokeUserAgreementUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userAgreementUrl)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string userAgreementUrl = JNIEnv.GetString (native_userAgreementUrl, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeUserAgreementUrl (userAgreementUrl));
			return __ret;
		}

		/// <summary>
		/// Calls Java userAgreementUrl(String), not the getUserAgreementUrl getter behind
		/// UserAgreementUrl, and wraps the AuthorizationRequest it returns.
		/// </summary>
		[global::Android.Runtime.Register ("userAgreementUrl", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;", "GetInvokeUserAgreementUrl_Ljava_lang_String_Handler")]
		public virtual global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest InvokeUserAgreementUrl (string userAgreementUrl)
		{
			if (id_userAgreementUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_userAgreementUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "userAgreementUrl", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;");
			// The temporary Java string is released in the finally block on both success and
			// exception.
			IntPtr native_userAgreementUrl = JNIEnv.NewString (userAgreementUrl);
			try {
				global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallObjectMethod (Handle, id_userAgreementUrl_Ljava_lang_String_, new JValue (native_userAgreementUrl)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "userAgreementUrl", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;"), new JValue (native_userAgreementUrl)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_userAgreementUrl);
			}
		}

		/// <summary>
		/// Delegate cache for validateV1V2Response; its Func returns bool to match the Java boolean
		/// result, so no handle conversion is needed on the way back.
		/// </summary>
		static Delegate cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
		static Delegate GetValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_Handler ()
		{
			if (cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ == null)
				cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_ValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_);
			return cb_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Wraps the ContextInspector and Bundle without taking ownership and returns the managed
		/// result directly as the JNI boolean.
		/// </summary>
		static bool n_ValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contextInspector, IntPtr native_extras)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector> (native_contextInspector, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle extras = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extras, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ValidateV1V2Response (contextInspector, extras);
			return __ret;
		}

		/// <summary>
		/// Calls Java validateV1V2Response with a ContextInspector and a Bundle of extras and
		/// returns its boolean unchanged; CallBooleanMethod yields a C# bool, so there is no
		/// reference to release.
		/// </summary>
		[global::Android.Runtime.Register ("validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z", "GetValidateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_Handler")]
		public override global::System.Boolean ValidateV1V2Response (global::Com.Paypal.Android.Sdk.Onetouch.Core.Base.ContextInspector contextInspector, global::Android.OS.Bundle extras)
		{
			if (id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ == IntPtr.Zero)
				id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z");
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_, new JValue (contextInspector), new JValue (extras));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "validateV1V2Response", "(Lcom/paypal/android/sdk/onetouch/core/base/ContextInspector;Landroid/os/Bundle;)Z"), new JValue (contextInspector), new JValue (extras));
			GC.KeepAlive (contextInspector);
			GC.KeepAlive (extras);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for withAdditionalPayloadAttribute, which takes a key and a value string.
		/// </summary>
		static Delegate cb_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetWithAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WithAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_);
			return cb_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry: both Java strings are copied to C# without taking ownership, and
		/// the returned AuthorizationRequest goes back as a new local reference.
		/// </summary>
		static IntPtr n_WithAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithAdditionalPayloadAttribute (key, value));
			return __ret;
		}

		/// <summary>
		/// Sends a key and a value string to Java withAdditionalPayloadAttribute and wraps the
		/// AuthorizationRequest it returns.
		/// </summary>
		[global::Android.Runtime.Register ("withAdditionalPayloadAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;", "GetWithAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest WithAdditionalPayloadAttribute (string key, string value)
		{
			if (id_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withAdditionalPayloadAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;");
			// Both strings become Java local references before the call, and both are deleted in
			// the finally block.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallObjectMethod (Handle, id_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_, new JValue (native_key), new JValue (native_value)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withAdditionalPayloadAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;"), new JValue (native_key), new JValue (native_value)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cache for withScopeValue, which takes one string.
		/// </summary>
		static Delegate cb_withScopeValue_Ljava_lang_String_;
		static Delegate GetWithScopeValue_Ljava_lang_String_Handler ()
		{
			if (cb_withScopeValue_Ljava_lang_String_ == null)
				cb_withScopeValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithScopeValue_Ljava_lang_String_);
			return cb_withScopeValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for withScopeValue; the string is copied to C# and the returned
		/// AuthorizationRequest goes back as a new local reference.
		/// </summary>
		static IntPtr n_WithScopeValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scopeValue)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string scopeValue = JNIEnv.GetString (native_scopeValue, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithScopeValue (scopeValue));
			return __ret;
		}

		[global::Android.Runtime.Register ("withScopeValue", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;", "GetWithScopeValue_Ljava_lang_String_Handler")]
		public virtual global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest WithScopeValue (string scopeValue)
		{
			if (id_withScopeValue_Ljava_lang_String_ == IntPtr.Zero)
				id_withScopeValue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withScopeValue", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;");
			// The temporary Java string is deleted in the finally block whether the call returns
			// or throws.
			IntPtr native_scopeValue = JNIEnv.NewString (scopeValue);
			try {
				global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallObjectMethod (Handle, id_withScopeValue_Ljava_lang_String_, new JValue (native_scopeValue)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.AuthorizationRequest> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withScopeValue", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/AuthorizationRequest;"), new JValue (native_scopeValue)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_scopeValue);
			}
		}

		/// <summary>
		/// Cached JNI IDs shared by all instances; each starts at zero and is set the first time
		/// its member runs, and nothing here clears them, since field and method IDs stay valid
		/// while the class is loaded.
		/// </summary>
		static IntPtr CREATOR_jfieldId;
		/// <summary>
		/// Holds the class reference that FindClass fills through class_ref; internal, so other
		/// code in the assembly can reach it.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_getAdditionalPayloadAttributes;
		static IntPtr id_privacyUrl_Ljava_lang_String_;
		static IntPtr id_trackFpti_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_fpti_TrackingPoint_Lcom_paypal_android_sdk_onetouch_core_enums_Protocol_;
		static IntPtr id_userAgreementUrl_Ljava_lang_String_;
		static IntPtr id_withAdditionalPayloadAttribute_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_getBrowserSwitchRecipe_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		static IntPtr id_getBrowserSwitchUrl_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		static IntPtr id_getRecipeToExecute_Landroid_content_Context_Lcom_paypal_android_sdk_onetouch_core_config_OtcConfiguration_;
		static IntPtr id_parseBrowserResponse_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_net_Uri_;
		static IntPtr id_validateV1V2Response_Lcom_paypal_android_sdk_onetouch_core_base_ContextInspector_Landroid_os_Bundle_;
		static IntPtr id_withScopeValue_Ljava_lang_String_;
		static IntPtr id_getPrivacyUrl;
		static IntPtr id_getScopeString;
		static IntPtr id_getUserAgreementUrl;
		/// <summary>
		/// Used only by the exact-type branch of the public constructor; the subclass branch
		/// resolves its constructor by signature instead.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
	}
}
