/*
 * Lets managed code use a Java OtcConfiguration object through JNI: it can read its recipe lists,
 * its browser configurations and its file timestamp, and add recipes to it. Each Java method has
 * three matching parts: a cached method ID that C# uses to call into Java, a public virtual member
 * that makes that call, and a static n_ callback with a lazily built delegate that Java uses to
 * reach a managed override. Every call chooses between two paths. Virtual dispatch is used when
 * the object is exactly this type. Nonvirtual dispatch against ThresholdClass is used when it is a
 * managed subclass. All cached IDs and delegates are static, shared by every instance, and filled
 * on first use.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Config
{
	// Metadata.xml XPath class reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/config/OtcConfiguration", DoNotGenerateAcw=true)]
	public class OtcConfiguration : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference that FindClass stores on the first read of class_ref. Zero
		/// means it has not been looked up yet; every later read reuses the stored value.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup and every nonvirtual call in this class resolves against this
		/// reference, so the class name string must match the one in the Register attribute above.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/config/OtcConfiguration", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper binds. The nonvirtual
		/// branches below use it to run the method as declared on this class, skipping any override
		/// in a subclass's Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member. An exact match means no managed subclass can
		/// have overridden anything, so a plain virtual JNI call is correct.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (OtcConfiguration); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. transfer says whether
		/// this wrapper takes over the given reference and must release it, or only borrows it.
		/// </summary>
		protected OtcConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java no-argument constructor, looked up on the first direct
		/// construction of this exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/constructor[@name='OtcConfiguration' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public OtcConfiguration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object already backs this instance, for example when
			// Java created the object and the runtime is building its managed peer. Creating a
			// second Java object here would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass has its own Java class, so the instance is created from the
			// subclass type rather than from class_ref. Using class_ref here would produce a plain
			// OtcConfiguration whose methods could never call back into the subclass's overrides.
			if (GetType () != typeof (OtcConfiguration)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Only the exact type reaches this point. The constructor ID is looked up once and
			// then shared by all later constructions.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Creation happens in two steps. StartCreateInstance allocates the Java object, and
			// SetHandle takes ownership of its local reference under TransferLocalRef.
			// FinishCreateInstance then runs the constructor on that object.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Delegate for the Java-to-managed callback of getBillingAgreementRecipes. It is kept in a
		/// static field so it is built only once and stays reachable while Java may call it.
		/// </summary>
		static Delegate cb_getBillingAgreementRecipes;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on BillingAgreementRecipes names this method, and the runtime
		/// finds it by that name when it hooks up a subclass. Nothing calls it directly, which is
		/// why warning 0169 is suppressed around these members.
		/// </summary>
		static Delegate GetGetBillingAgreementRecipesHandler ()
		{
			if (cb_getBillingAgreementRecipes == null)
				cb_getBillingAgreementRecipes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBillingAgreementRecipes);
			return cb_getBillingAgreementRecipes;
		}

		/// <summary>
		/// Java calls this when getBillingAgreementRecipes runs on an object whose managed class
		/// overrides BillingAgreementRecipes. It finds the managed peer, reads the virtual property
		/// so the override runs, and returns the list as a new local reference that Java owns.
		/// </summary>
		static IntPtr n_GetBillingAgreementRecipes (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the JNI caller, so the wrapper
			// must not release it.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns whatever IList the property returns into a Java list
			// reference for the caller.
			return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe>.ToLocalJniHandle (__this.BillingAgreementRecipes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the virtual call path. It stays zero until the getter first runs.
		/// </summary>
		static IntPtr id_getBillingAgreementRecipes;
		/// <summary>
		/// Returns the result of Java's getBillingAgreementRecipes as an IList of
		/// BillingAgreementRecipe wrappers. The Java signature only says java.util.List, so the
		/// element type comes from the JavaList type argument.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> BillingAgreementRecipes {
			// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getBillingAgreementRecipes' and count(parameter)=0]"
			[Register ("getBillingAgreementRecipes", "()Ljava/util/List;", "GetGetBillingAgreementRecipesHandler")]
			get {
				// The ID is taken from class_ref rather than from the runtime class, so it names
				// the method as declared on OtcConfiguration. A virtual call made with it still
				// reaches overrides.
				if (id_getBillingAgreementRecipes == IntPtr.Zero)
					id_getBillingAgreementRecipes = JNIEnv.GetMethodID (class_ref, "getBillingAgreementRecipes", "()Ljava/util/List;");

				// For the exact type, a virtual call is made. For a managed subclass, the else
				// branch calls nonvirtually against ThresholdClass. A virtual call there would
				// reach the subclass's Java override, which calls n_GetBillingAgreementRecipes,
				// which reads this property again: an endless loop whenever the override calls
				// base. TransferLocalRef gives the returned reference to the list wrapper, which
				// releases it.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getBillingAgreementRecipes), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBillingAgreementRecipes", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getBrowserBillingAgreementConfig. It is built by the handler below
		/// on first request and shared by all instances.
		/// </summary>
		static Delegate cb_getBrowserBillingAgreementConfig;
#pragma warning disable 0169
		static Delegate GetGetBrowserBillingAgreementConfigHandler ()
		{
			if (cb_getBrowserBillingAgreementConfig == null)
				cb_getBrowserBillingAgreementConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBrowserBillingAgreementConfig);
			return cb_getBrowserBillingAgreementConfig;
		}

		/// <summary>
		/// Java enters here when getBrowserBillingAgreementConfig runs on a managed subclass. The
		/// single recipe the override returns goes back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetBrowserBillingAgreementConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BrowserBillingAgreementConfig);
		}
#pragma warning restore 0169

		static IntPtr id_getBrowserBillingAgreementConfig;
		/// <summary>
		/// Returns a single BillingAgreementRecipe rather than a list. GetObject wraps the Java
		/// object that comes back and takes over its local reference.
		/// </summary>
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe BrowserBillingAgreementConfig {
			// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getBrowserBillingAgreementConfig' and count(parameter)=0]"
			[Register ("getBrowserBillingAgreementConfig", "()Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;", "GetGetBrowserBillingAgreementConfigHandler")]
			get {
				if (id_getBrowserBillingAgreementConfig == IntPtr.Zero)
					id_getBrowserBillingAgreementConfig = JNIEnv.GetMethodID (class_ref, "getBrowserBillingAgreementConfig", "()Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;");

				// Uses the same dispatch rule as the list getters: a virtual call for the exact
				// type, a nonvirtual call through ThresholdClass for subclasses.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> (JNIEnv.CallObjectMethod  (Handle, id_getBrowserBillingAgreementConfig), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserBillingAgreementConfig", "()Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getBrowserCheckoutConfig, created once on demand.
		/// </summary>
		static Delegate cb_getBrowserCheckoutConfig;
#pragma warning disable 0169
		static Delegate GetGetBrowserCheckoutConfigHandler ()
		{
			if (cb_getBrowserCheckoutConfig == null)
				cb_getBrowserCheckoutConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBrowserCheckoutConfig);
			return cb_getBrowserCheckoutConfig;
		}

		/// <summary>
		/// The override's CheckoutRecipe is handed back to Java as a new local reference. The
		/// incoming this reference is only borrowed.
		/// </summary>
		static IntPtr n_GetBrowserCheckoutConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BrowserCheckoutConfig);
		}
#pragma warning restore 0169

		static IntPtr id_getBrowserCheckoutConfig;
		/// <summary>
		/// Reads Java's getBrowserCheckoutConfig, typed CheckoutRecipe. The signature string must
		/// match the Java return type exactly, or the method lookup fails.
		/// </summary>
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe BrowserCheckoutConfig {
			// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getBrowserCheckoutConfig' and count(parameter)=0]"
			[Register ("getBrowserCheckoutConfig", "()Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;", "GetGetBrowserCheckoutConfigHandler")]
			get {
				if (id_getBrowserCheckoutConfig == IntPtr.Zero)
					id_getBrowserCheckoutConfig = JNIEnv.GetMethodID (class_ref, "getBrowserCheckoutConfig", "()Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;");

				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> (JNIEnv.CallObjectMethod  (Handle, id_getBrowserCheckoutConfig), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserCheckoutConfig", "()Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getCheckoutRecipes. It is reached through the handler named in
		/// that property's Register attribute.
		/// </summary>
		static Delegate cb_getCheckoutRecipes;
#pragma warning disable 0169
		static Delegate GetGetCheckoutRecipesHandler ()
		{
			if (cb_getCheckoutRecipes == null)
				cb_getCheckoutRecipes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCheckoutRecipes);
			return cb_getCheckoutRecipes;
		}

		static IntPtr n_GetCheckoutRecipes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe>.ToLocalJniHandle (__this.CheckoutRecipes);
		}
#pragma warning restore 0169

		static IntPtr id_getCheckoutRecipes;
		/// <summary>
		/// List counterpart of BrowserCheckoutConfig. Elements are exposed as CheckoutRecipe
		/// because of the JavaList type argument, not because of anything in the Java signature.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> CheckoutRecipes {
			// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getCheckoutRecipes' and count(parameter)=0]"
			[Register ("getCheckoutRecipes", "()Ljava/util/List;", "GetGetCheckoutRecipesHandler")]
			get {
				if (id_getCheckoutRecipes == IntPtr.Zero)
					id_getCheckoutRecipes = JNIEnv.GetMethodID (class_ref, "getCheckoutRecipes", "()Ljava/util/List;");

				// The subclass path looks the method ID up on ThresholdClass at call time and
				// calls nonvirtually, so the Java implementation runs even when a managed override
				// exists.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getCheckoutRecipes), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCheckoutRecipes", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getFileTimestamp.
		/// </summary>
		static Delegate cb_getFileTimestamp;
#pragma warning disable 0169
		static Delegate GetGetFileTimestampHandler ()
		{
			if (cb_getFileTimestamp == null)
				cb_getFileTimestamp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFileTimestamp);
			return cb_getFileTimestamp;
		}

		/// <summary>
		/// Strings cross as new Java strings: NewString builds one from the managed value and
		/// returns a local reference that Java takes over.
		/// </summary>
		static IntPtr n_GetFileTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.FileTimestamp);
		}
#pragma warning restore 0169

		static IntPtr id_getFileTimestamp;
		/// <summary>
		/// Returns Java's getFileTimestamp result as a managed string.
		/// </summary>
		public virtual unsafe string FileTimestamp {
			// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getFileTimestamp' and count(parameter)=0]"
			[Register ("getFileTimestamp", "()Ljava/lang/String;", "GetGetFileTimestampHandler")]
			get {
				if (id_getFileTimestamp == IntPtr.Zero)
					id_getFileTimestamp = JNIEnv.GetMethodID (class_ref, "getFileTimestamp", "()Ljava/lang/String;");

				// GetString converts the Java String, and under TransferLocalRef it also releases
				// the local reference the call returned.
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFileTimestamp), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFileTimestamp", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getOauth2Recipes.
		/// </summary>
		static Delegate cb_getOauth2Recipes;
#pragma warning disable 0169
		static Delegate GetGetOauth2RecipesHandler ()
		{
			if (cb_getOauth2Recipes == null)
				cb_getOauth2Recipes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOauth2Recipes);
			return cb_getOauth2Recipes;
		}

		/// <summary>
		/// Hands the managed override's IList of OAuth2Recipe back to Java as a Java list
		/// reference.
		/// </summary>
		static IntPtr n_GetOauth2Recipes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe>.ToLocalJniHandle (__this.Oauth2Recipes);
		}
#pragma warning restore 0169

		static IntPtr id_getOauth2Recipes;
		/// <summary>
		/// Returns Java's getOauth2Recipes list wrapped as an IList of OAuth2Recipe. It follows the
		/// same caching and dispatch pattern as the other list getters.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> Oauth2Recipes {
			// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getOauth2Recipes' and count(parameter)=0]"
			[Register ("getOauth2Recipes", "()Ljava/util/List;", "GetGetOauth2RecipesHandler")]
			get {
				if (id_getOauth2Recipes == IntPtr.Zero)
					id_getOauth2Recipes = JNIEnv.GetMethodID (class_ref, "getOauth2Recipes", "()Ljava/util/List;");

				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getOauth2Recipes), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOauth2Recipes", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for fileTimestamp(String). The signature suffix in its name tells it
		/// apart from the getFileTimestamp callback.
		/// </summary>
		static Delegate cb_fileTimestamp_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInvokeFileTimestamp_Ljava_lang_String_Handler ()
		{
			if (cb_fileTimestamp_Ljava_lang_String_ == null)
				cb_fileTimestamp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeFileTimestamp_Ljava_lang_String_);
			return cb_fileTimestamp_Ljava_lang_String_;
		}

		/// <summary>
		/// Java reaches this when fileTimestamp is called on a managed subclass. The argument is
		/// converted to a managed string, the possibly overridden InvokeFileTimestamp runs, and its
		/// result is returned.
		/// </summary>
		static IntPtr n_InvokeFileTimestamp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileTimestamp)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves native_fileTimestamp with the JNI caller, which still owns that
			// argument.
			string fileTimestamp = JNIEnv.GetString (native_fileTimestamp, JniHandleOwnership.DoNotTransfer);
			// Whatever OtcConfiguration the managed method returns goes back to Java as a local
			// reference.
			var __ret = JNIEnv.ToLocalJniHandle (__this.InvokeFileTimestamp (fileTimestamp));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_fileTimestamp_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='fileTimestamp' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fileTimestamp", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;", "GetInvokeFileTimestamp_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration InvokeFileTimestamp (string fileTimestamp)
		{
			// Passes fileTimestamp to Java's fileTimestamp and wraps the OtcConfiguration it
			// returns. The method ID is cached on the first call.
			if (id_fileTimestamp_Ljava_lang_String_ == IntPtr.Zero)
				id_fileTimestamp_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fileTimestamp", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;");
			// NewString creates a Java string local reference that this method owns and must
			// delete.
			IntPtr native_fileTimestamp = JNIEnv.NewString (fileTimestamp);
			// The try ensures the string reference is deleted even when the JNI call throws. A
			// return inside the try still runs the finally first.
			try {
				// JNI takes arguments as a JValue array. One stack slot holds the single parameter
				// and needs no freeing; stackalloc is why the method is unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_fileTimestamp);

				// The result is wrapped before the finally runs, so only the argument string is
				// released there. The returned reference belongs to the wrapper through
				// TransferLocalRef.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (JNIEnv.CallObjectMethod (Handle, id_fileTimestamp_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fileTimestamp", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releasing the argument string here keeps repeated calls from piling up local
				// references.
				JNIEnv.DeleteLocalRef (native_fileTimestamp);
			}
		}

		/// <summary>
		/// Callback delegate for getBrowserOauth2Config(Set). Its Func has one extra IntPtr for the
		/// scopes argument.
		/// </summary>
		static Delegate cb_getBrowserOauth2Config_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetGetBrowserOauth2Config_Ljava_util_Set_Handler ()
		{
			if (cb_getBrowserOauth2Config_Ljava_util_Set_ == null)
				cb_getBrowserOauth2Config_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBrowserOauth2Config_Ljava_util_Set_);
			return cb_getBrowserOauth2Config_Ljava_util_Set_;
		}

		/// <summary>
		/// Java's Set argument is wrapped as a managed ICollection of strings without taking its
		/// reference, then passed to the possibly overridden GetBrowserOauth2Config.
		/// </summary>
		static IntPtr n_GetBrowserOauth2Config_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scopes)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> scopes = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_scopes, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.GetBrowserOauth2Config (scopes));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getBrowserOauth2Config_Ljava_util_Set_;
		// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='getBrowserOauth2Config' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("getBrowserOauth2Config", "(Ljava/util/Set;)Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;", "GetGetBrowserOauth2Config_Ljava_util_Set_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe GetBrowserOauth2Config (global::System.Collections.Generic.ICollection<string> scopes)
		{
			// Converts the managed scopes into a Java Set, calls getBrowserOauth2Config with it,
			// and wraps the OAuth2Recipe that comes back.
			if (id_getBrowserOauth2Config_Ljava_util_Set_ == IntPtr.Zero)
				id_getBrowserOauth2Config_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "getBrowserOauth2Config", "(Ljava/util/Set;)Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;");
			// ToLocalJniHandle produces a Java Set reference owned by this method, which the
			// finally below deletes.
			IntPtr native_scopes = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (scopes);
			// __ret is declared outside the try so it can be returned after both the finally and
			// the KeepAlive call have run.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe __ret;
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_scopes);

				// Uses the same virtual-versus-nonvirtual choice as every other member. Both
				// branches pass the same one-slot argument array.
				if (((object) this).GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (JNIEnv.CallObjectMethod (Handle, id_getBrowserOauth2Config_Ljava_util_Set_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrowserOauth2Config", "(Ljava/util/Set;)Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_scopes);
			}
			// Keeps scopes reachable until the Java call has finished, so the collector cannot
			// finalize it while native code may still be using what was derived from it.
			GC.KeepAlive (scopes);
			return __ret;
		}

		/// <summary>
		/// Callback delegate for withBillingAgreementRecipe. It is an Action because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_;
#pragma warning disable 0169
		static Delegate GetWithBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_Handler ()
		{
			if (cb_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_ == null)
				cb_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WithBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_);
			return cb_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_;
		}

		/// <summary>
		/// Void callback: the recipe argument is wrapped without taking ownership and passed to the
		/// managed override, and nothing is returned to Java.
		/// </summary>
		static void n_WithBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_ (IntPtr jnienv, IntPtr native__this, IntPtr native_recipe)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe recipe = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> (native_recipe, JniHandleOwnership.DoNotTransfer);
			__this.WithBillingAgreementRecipe (recipe);
		}
#pragma warning restore 0169

		static IntPtr id_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_;
		// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='withBillingAgreementRecipe' and count(parameter)=1 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.config.BillingAgreementRecipe']]"
		[Register ("withBillingAgreementRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;)V", "GetWithBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_Handler")]
		public virtual unsafe void WithBillingAgreementRecipe (global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe recipe)
		{
			// Passes recipe to Java's withBillingAgreementRecipe. That method returns void, so,
			// unlike WithOauth2Recipe, nothing comes back to chain on.
			if (id_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_ == IntPtr.Zero)
				id_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_ = JNIEnv.GetMethodID (class_ref, "withBillingAgreementRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;)V");
			JValue* __args = stackalloc JValue [1];
			// The argument slot holds the recipe's existing JNI handle, so no new reference is
			// created and none has to be deleted, unlike the string and set arguments above.
			__args [0] = new JValue (recipe);

			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_withBillingAgreementRecipe_Lcom_paypal_android_sdk_onetouch_core_config_BillingAgreementRecipe_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withBillingAgreementRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;)V"), __args);
			// Because only the handle was passed, recipe must stay reachable until the call
			// returns. Otherwise the collector could finalize it and release the handle Java is
			// reading.
			GC.KeepAlive (recipe);
		}

		/// <summary>
		/// Callback delegate for withCheckoutRecipe. Like the billing agreement one, it is an
		/// Action.
		/// </summary>
		static Delegate cb_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_;
#pragma warning disable 0169
		static Delegate GetWithCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_Handler ()
		{
			if (cb_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_ == null)
				cb_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_WithCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_);
			return cb_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_;
		}

		/// <summary>
		/// Has the same shape as the billing agreement callback: it wraps the borrowed this and
		/// recipe references and calls the managed WithCheckoutRecipe.
		/// </summary>
		static void n_WithCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_ (IntPtr jnienv, IntPtr native__this, IntPtr native_recipe)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe recipe = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> (native_recipe, JniHandleOwnership.DoNotTransfer);
			__this.WithCheckoutRecipe (recipe);
		}
#pragma warning restore 0169

		static IntPtr id_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_;
		// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='withCheckoutRecipe' and count(parameter)=1 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.config.CheckoutRecipe']]"
		[Register ("withCheckoutRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;)V", "GetWithCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_Handler")]
		public virtual unsafe void WithCheckoutRecipe (global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe recipe)
		{
			// Java's withCheckoutRecipe returns void, and the cached method ID and its signature
			// string must agree on that.
			if (id_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_ == IntPtr.Zero)
				id_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_ = JNIEnv.GetMethodID (class_ref, "withCheckoutRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (recipe);

			// The nonvirtual branch prevents a managed override that calls base from re-entering
			// itself through Java.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_withCheckoutRecipe_Lcom_paypal_android_sdk_onetouch_core_config_CheckoutRecipe_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withCheckoutRecipe", "(Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;)V"), __args);
			// Keeps recipe alive across the call, because only its raw handle sits in the argument
			// array.
			GC.KeepAlive (recipe);
		}

		/// <summary>
		/// Callback delegate for withOauth2Recipe. It is a Func, unlike the other two
		/// with-callbacks, because this Java method returns OtcConfiguration.
		/// </summary>
		static Delegate cb_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_;
#pragma warning disable 0169
		static Delegate GetWithOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_Handler ()
		{
			if (cb_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_ == null)
				cb_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_);
			return cb_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_;
		}

		/// <summary>
		/// Wraps the borrowed this and recipe references, runs the managed WithOauth2Recipe, and
		/// returns its OtcConfiguration to Java as a local reference.
		/// </summary>
		static IntPtr n_WithOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_ (IntPtr jnienv, IntPtr native__this, IntPtr native_recipe)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe recipe = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (native_recipe, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.ToLocalJniHandle (__this.WithOauth2Recipe (recipe));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_;
		// Metadata.xml XPath method reference: path="/android-api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OtcConfiguration']/method[@name='withOauth2Recipe' and count(parameter)=1 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.config.OAuth2Recipe']]"
		[Register ("withOauth2Recipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;)Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;", "GetWithOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration WithOauth2Recipe (global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe recipe)
		{
			// Passes recipe to Java's withOauth2Recipe and wraps the OtcConfiguration it returns.
			// Whether that is this same object is decided on the Java side.
			if (id_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_ == IntPtr.Zero)
				id_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_ = JNIEnv.GetMethodID (class_ref, "withOauth2Recipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;)Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (recipe);

			// __ret is held so that GC.KeepAlive can run after the JNI call and before the method
			// returns.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration __ret;
			if (((object) this).GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (JNIEnv.CallObjectMethod (Handle, id_withOauth2Recipe_Lcom_paypal_android_sdk_onetouch_core_config_OAuth2Recipe_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OtcConfiguration> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withOauth2Recipe", "(Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;)Lcom/paypal/android/sdk/onetouch/core/config/OtcConfiguration;"), __args), JniHandleOwnership.TransferLocalRef);
			// Keeps recipe reachable until Java has finished using its handle, as in
			// WithBillingAgreementRecipe.
			GC.KeepAlive (recipe);
			return __ret;
		}

	}
}
