/*
 * Wraps three Java recipe classes so C# code can create them, read them and call their methods
 * through JNI, and lets Java call back into C# subclasses that override those methods. Each
 * wrapper caches its Java class reference and its method IDs in static fields on first use. A call
 * from C# turns its arguments into JNI references, calls the Java method and wraps the result.
 * Each overridable method also has a callback pair: a lazily built delegate, named in its Register
 * attribute, and a static n_ method that turns the raw JNI arguments back into managed objects and
 * calls the C# member.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Config
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='BillingAgreementRecipe']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe", DoNotGenerateAcw=true)]
	public class BillingAgreementRecipe : global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe {
		/// <summary>
		/// Holds the cached global class reference that JNIEnv.FindClass fills in on first lookup;
		/// `new` hides the field of the same name on Recipe so each subclass caches its own Java
		/// class.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Resolves the Java class by its JNI name, passing java_class_handle by ref so the lookup
		/// happens once and later reads return the stored reference.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class reference that the members below call nonvirtually when the runtime type is a
		/// C# subclass rather than this wrapper itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every Java-calling member to choose between a normal virtual
		/// JNI call and a nonvirtual call on ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BillingAgreementRecipe); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected BillingAgreementRecipe (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Cached JNI method ID of the Java no-argument constructor, looked up on the first
		/// construction of this exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='BillingAgreementRecipe']/constructor[@name='BillingAgreementRecipe' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BillingAgreementRecipe () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle may already be set when the Java side created the object first and the
			// runtime is activating its C# peer; creating a second Java instance here would orphan
			// that peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a C# subclass, the Java instance must be of the subclass's own Java type so
				// its overrides can be reached from Java; here the runtime resolves that type from
				// GetType() and the "()V" signature.
				if (GetType () != typeof (BillingAgreementRecipe)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Only an instance of exactly this type reaches this path, so the constructor ID
				// on class_ref is the right one and can be cached for all later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the new local reference to SetHandle, which takes
				// ownership of it; FinishCreateInstance then runs the Java constructor on that
				// allocated object.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate that Java invokes for getThis when a C# subclass overrides This; kept in a
		/// static so it is built once and is not collected while Java holds it.
		/// </summary>
		static Delegate cb_getThis;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on This, so the runtime calls it by name when binding
		/// the Java method to managed code.
		/// </summary>
		static Delegate GetGetThisHandler ()
		{
			if (cb_getThis == null)
				cb_getThis = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThis);
			return cb_getThis;
		}

		/// <summary>
		/// Entry point from Java: native__this is borrowed, so the wrapper is obtained with
		/// DoNotTransfer and the Java caller keeps ownership of its reference.
		/// </summary>
		static IntPtr n_GetThis (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference, which Java receives as the method's result.
			return JNIEnv.ToLocalJniHandle (__this.This);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the virtual call path; the nonvirtual path below looks its ID up on
		/// every call instead.
		/// </summary>
		static IntPtr id_getThis;
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe This {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='BillingAgreementRecipe']/method[@name='getThis' and count(parameter)=0]"
			[Register ("getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;", "GetGetThisHandler")]
			get {
				if (id_getThis == IntPtr.Zero)
					id_getThis = JNIEnv.GetMethodID (class_ref, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;");
				// For an exact instance a virtual call is enough; for a C# subclass a virtual call
				// would reach the subclass's Java peer, which forwards back into the managed
				// override, so the nonvirtual call runs the Java class's own getThis. Either way
				// the returned local reference is owned by the wrapper GetObject produces.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> (JNIEnv.CallObjectMethod (Handle, id_getThis), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.BillingAgreementRecipe> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/BillingAgreementRecipe;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Gives the Recipe base a view of This typed as a plain Java object.
		/// </summary>
		protected override global::Java.Lang.Object RawThis {
			get { return This; }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='CheckoutRecipe']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/config/CheckoutRecipe", DoNotGenerateAcw=true)]
	public class CheckoutRecipe : global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe {
		/// <summary>
		/// Same per-class cache as in BillingAgreementRecipe, hiding Recipe's field so this class's
		/// FindClass result is kept apart.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/config/CheckoutRecipe", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CheckoutRecipe); }
		}

		/// <summary>
		/// Wraps an existing Java CheckoutRecipe; ownership of javaReference follows transfer.
		/// </summary>
		protected CheckoutRecipe (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='CheckoutRecipe']/constructor[@name='CheckoutRecipe' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CheckoutRecipe () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the Java side already built this object and the runtime only
			// needs its managed peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses get a Java instance of their own Java type; only the exact
				// CheckoutRecipe uses the cached constructor ID below.
				if (GetType () != typeof (CheckoutRecipe)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate behind GetGetThisHandler, built at most once and reused for every
		/// callback from Java.
		/// </summary>
		static Delegate cb_getThis;
#pragma warning disable 0169
		static Delegate GetGetThisHandler ()
		{
			if (cb_getThis == null)
				cb_getThis = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThis);
			return cb_getThis;
		}

		/// <summary>
		/// Called from Java with a borrowed this reference, which the wrapper does not take over;
		/// the result goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetThis (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.This);
		}
#pragma warning restore 0169

		static IntPtr id_getThis;
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe This {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='CheckoutRecipe']/method[@name='getThis' and count(parameter)=0]"
			[Register ("getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;", "GetGetThisHandler")]
			get {
				if (id_getThis == IntPtr.Zero)
					id_getThis = JNIEnv.GetMethodID (class_ref, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;");
				// Nonvirtual dispatch on ThresholdClass for subclasses keeps a Java-side call from
				// looping back into a managed override of This.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> (JNIEnv.CallObjectMethod (Handle, id_getThis), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.CheckoutRecipe> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/CheckoutRecipe;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected override global::Java.Lang.Object RawThis {
			get { return This; }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']"
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/config/OAuth2Recipe", DoNotGenerateAcw=true)]
	public class OAuth2Recipe : global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe {
		/// <summary>
		/// Per-class cache of the Java OAuth2Recipe class reference, separate from the one Recipe
		/// keeps.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/config/OAuth2Recipe", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OAuth2Recipe); }
		}

		/// <summary>
		/// Wraps an existing Java OAuth2Recipe instead of creating a new one.
		/// </summary>
		protected OAuth2Recipe (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/constructor[@name='OAuth2Recipe' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe OAuth2Recipe () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Constructs the subclass's Java type when GetType() is not exactly OAuth2Recipe;
				// otherwise falls through to the cached "<init>" ID.
				if (GetType () != typeof (OAuth2Recipe)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getThis;
#pragma warning disable 0169
		static Delegate GetGetThisHandler ()
		{
			if (cb_getThis == null)
				cb_getThis = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThis);
			return cb_getThis;
		}

		/// <summary>
		/// Java-to-C# bridge for getThis; reaches the managed This of the object Java called on.
		/// </summary>
		static IntPtr n_GetThis (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.This);
		}
#pragma warning restore 0169

		static IntPtr id_getThis;
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe This {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/method[@name='getThis' and count(parameter)=0]"
			[Register ("getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;", "GetGetThisHandler")]
			get {
				if (id_getThis == IntPtr.Zero)
					id_getThis = JNIEnv.GetMethodID (class_ref, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;");
				// Picks virtual or nonvirtual dispatch exactly as the other getThis wrappers do.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (JNIEnv.CallObjectMethod (Handle, id_getThis), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/OAuth2Recipe;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		protected override global::Java.Lang.Object RawThis {
			get { return This; }
		}

		/// <summary>
		/// Cached delegate for Java calls to getEndpoint that land in a C# override of GetEndpoint.
		/// </summary>
		static Delegate cb_getEndpoint_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetEndpoint_Ljava_lang_String_Handler ()
		{
			if (cb_getEndpoint_Ljava_lang_String_ == null)
				cb_getEndpoint_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEndpoint_Ljava_lang_String_);
			return cb_getEndpoint_Ljava_lang_String_;
		}

		/// <summary>
		/// native_environment is a Java string borrowed from the caller; it is copied into a C#
		/// string and not released here.
		/// </summary>
		static IntPtr n_GetEndpoint_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_environment)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer reads the Java string without deleting the caller's
			// reference.
			var environment = JNIEnv.GetString (native_environment, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEndpoint (environment));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getEndpoint(String) returning a ConfigEndpoint, filled on the first call.
		/// </summary>
		static IntPtr id_getEndpoint_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/method[@name='getEndpoint' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getEndpoint", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/ConfigEndpoint;", "GetGetEndpoint_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigEndpoint GetEndpoint (string environment)
		{
			if (id_getEndpoint_Ljava_lang_String_ == IntPtr.Zero)
				id_getEndpoint_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getEndpoint", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/ConfigEndpoint;");
			// Makes a Java string from the argument as a local reference that this method owns
			// until the finally block.
			IntPtr native_environment = JNIEnv.NewString (environment);
			try {
				global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigEndpoint __ret;
				// The returned ConfigEndpoint reference is passed with TransferLocalRef, so the
				// resulting wrapper owns it and the caller has nothing to release.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigEndpoint> (JNIEnv.CallObjectMethod  (Handle, id_getEndpoint_Ljava_lang_String_, new JValue (native_environment)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigEndpoint> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEndpoint", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/ConfigEndpoint;"), new JValue (native_environment)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even when the Java call throws, so the string's local reference does not
				// pile up in the JNI local frame.
				JNIEnv.DeleteLocalRef (native_environment);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to isValidForScopes that reach a C# override.
		/// </summary>
		static Delegate cb_isValidForScopes_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetIsValidForScopes_Ljava_util_Set_Handler ()
		{
			if (cb_isValidForScopes_Ljava_util_Set_ == null)
				cb_isValidForScopes_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsValidForScopes_Ljava_util_Set_);
			return cb_isValidForScopes_Ljava_util_Set_;
		}

		/// <summary>
		/// Converts the incoming java.util.Set into a managed collection view and returns the
		/// override's bool to Java.
		/// </summary>
		static bool n_IsValidForScopes_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scopes)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle with DoNotTransfer wraps the caller's set without taking its
			// reference, so Java still owns it.
			global::System.Collections.Generic.ICollection<string> scopes = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_scopes, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsValidForScopes (scopes);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for isValidForScopes(Set) returning boolean.
		/// </summary>
		static IntPtr id_isValidForScopes_Ljava_util_Set_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/method[@name='isValidForScopes' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
		[Register ("isValidForScopes", "(Ljava/util/Set;)Z", "GetIsValidForScopes_Ljava_util_Set_Handler")]
		public virtual unsafe bool IsValidForScopes (global::System.Collections.Generic.ICollection<string> scopes)
		{
			if (id_isValidForScopes_Ljava_util_Set_ == IntPtr.Zero)
				id_isValidForScopes_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "isValidForScopes", "(Ljava/util/Set;)Z");
			// Builds a Java Set from the C# collection as a local reference owned by this method.
			IntPtr native_scopes = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (scopes);
			bool __ret;
			try {
				// Subclasses use the nonvirtual call so a Java-side override does not call back
				// into this same managed method.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isValidForScopes_Ljava_util_Set_, new JValue (native_scopes));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isValidForScopes", "(Ljava/util/Set;)Z"), new JValue (native_scopes));
			} finally {
				// Drops the Set's local reference whether or not the Java call succeeded.
				JNIEnv.DeleteLocalRef (native_scopes);
			}
			// Keeps the caller's collection reachable until the Java call has returned, so it
			// cannot be collected while Java may still use what it was converted into.
			GC.KeepAlive (scopes);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for Java calls to validForAllScopes that land in a C# override.
		/// </summary>
		static Delegate cb_validForAllScopes;
#pragma warning disable 0169
		static Delegate GetValidForAllScopesHandler ()
		{
			if (cb_validForAllScopes == null)
				cb_validForAllScopes = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ValidForAllScopes);
			return cb_validForAllScopes;
		}

		/// <summary>
		/// No arguments to convert: it only wraps the borrowed this reference and calls the managed
		/// method.
		/// </summary>
		static void n_ValidForAllScopes (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ValidForAllScopes ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the no-argument void method validForAllScopes.
		/// </summary>
		static IntPtr id_validForAllScopes;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/method[@name='validForAllScopes' and count(parameter)=0]"
		[Register ("validForAllScopes", "()V", "GetValidForAllScopesHandler")]
		public virtual unsafe void ValidForAllScopes ()
		{
			if (id_validForAllScopes == IntPtr.Zero)
				id_validForAllScopes = JNIEnv.GetMethodID (class_ref, "validForAllScopes", "()V");
			// No result to wrap and no references to free; only the dispatch choice between
			// virtual and nonvirtual applies.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_validForAllScopes);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "validForAllScopes", "()V"));
		}

		/// <summary>
		/// Cached delegate for Java calls to validForScope(String) that reach a C# override.
		/// </summary>
		static Delegate cb_validForScope_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetValidForScope_Ljava_lang_String_Handler ()
		{
			if (cb_validForScope_Ljava_lang_String_ == null)
				cb_validForScope_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ValidForScope_Ljava_lang_String_);
			return cb_validForScope_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the borrowed Java string into C# before calling the managed ValidForScope.
		/// </summary>
		static void n_ValidForScope_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_singleScopeValue)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var singleScopeValue = JNIEnv.GetString (native_singleScopeValue, JniHandleOwnership.DoNotTransfer);
			__this.ValidForScope (singleScopeValue);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for validForScope(String), a void method.
		/// </summary>
		static IntPtr id_validForScope_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/method[@name='validForScope' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("validForScope", "(Ljava/lang/String;)V", "GetValidForScope_Ljava_lang_String_Handler")]
		public virtual unsafe void ValidForScope (string singleScopeValue)
		{
			if (id_validForScope_Ljava_lang_String_ == IntPtr.Zero)
				id_validForScope_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "validForScope", "(Ljava/lang/String;)V");
			// The scope string becomes a local reference that the finally block below releases.
			IntPtr native_singleScopeValue = JNIEnv.NewString (singleScopeValue);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_validForScope_Ljava_lang_String_, new JValue (native_singleScopeValue));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "validForScope", "(Ljava/lang/String;)V"), new JValue (native_singleScopeValue));
			} finally {
				// Releases the scope string's local reference even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_singleScopeValue);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to withEndpoint that land in a C# override.
		/// </summary>
		static Delegate cb_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_;
#pragma warning disable 0169
		static Delegate GetWithEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_Handler ()
		{
			if (cb_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_ == null)
				cb_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_);
			return cb_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_;
		}

		/// <summary>
		/// Rebuilds both arguments from borrowed references: the name as a C# string, the endpoint
		/// as its managed wrapper.
		/// </summary>
		static void n_WithEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_endpoint)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.OAuth2Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// GetObject with DoNotTransfer reuses or creates a wrapper for the endpoint without
			// taking ownership of Java's reference.
			var endpoint = global::Java.Lang.Object.GetObject<Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigEndpoint> (native_endpoint, JniHandleOwnership.DoNotTransfer);
			__this.WithEndpoint (name, endpoint);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for withEndpoint(String, ConfigEndpoint), which returns nothing.
		/// </summary>
		static IntPtr id_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='OAuth2Recipe']/method[@name='withEndpoint' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.paypal.android.sdk.onetouch.core.config.ConfigEndpoint']]"
		[Register ("withEndpoint", "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/config/ConfigEndpoint;)V", "GetWithEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_Handler")]
		public virtual unsafe void WithEndpoint (string name, global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.ConfigEndpoint endpoint)
		{
			if (id_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_ == IntPtr.Zero)
				id_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_ = JNIEnv.GetMethodID (class_ref, "withEndpoint", "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/config/ConfigEndpoint;)V");
			// Only the name needs a new local reference; the endpoint is passed through its
			// existing handle by the JValue built from it.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Both arguments go into the same call in declared order: name first, then
				// endpoint.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_withEndpoint_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_config_ConfigEndpoint_, new JValue (native_name), new JValue (endpoint));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withEndpoint", "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/config/ConfigEndpoint;)V"), new JValue (native_name), new JValue (endpoint));
			} finally {
				// Only the string created here is released; the endpoint's handle belongs to its
				// wrapper and must not be deleted.
				JNIEnv.DeleteLocalRef (native_name);
				// Keeps the endpoint wrapper alive until after the call, so its Java reference is
				// not released while Java is still using it.
				GC.KeepAlive (endpoint);
			}
		}
	}
}
