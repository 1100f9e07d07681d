/*
 * Exposes the Java Recipe configuration class to managed code through JNI, and lets managed
 * subclasses stand in for it on the Java side. Each Java member is paired with a cached method ID
 * and, where it is overridable, a static callback (n_…) plus a connector (Get…Handler) named in
 * its Register attribute. Managed-to-Java calls resolve the method ID on first use, marshal
 * arguments into a stack-allocated JValue array, and wrap the result. Java-to-managed calls arrive
 * through the n_ callbacks, which find the managed peer of the Java object and invoke the virtual
 * member. Setter-like methods return a Recipe typed here as Java.Lang.Object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Config
{
	/// <summary>
	/// DoNotGenerateAcw = true binds this class to the existing Java class rather than emitting a
	/// new Java type for it. The Java class is generic over T extends Recipe&lt;T&gt;. Its chaining
	/// methods return that type, which is why they surface here as Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register("com/paypal/android/sdk/onetouch/core/config/Recipe", DoNotGenerateAcw = true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.paypal.android.sdk.onetouch.core.config.Recipe<T>"})]
	public abstract class Recipe : global::Java.Lang.Object
	{

		// Cached JNI class reference, filled by FindClass on first use and shared by every method
		// ID lookup in this class; `new` hides the base class field of the same name.
		internal static new IntPtr java_class_handle;
		// Every instance and static call resolves its method IDs against this class reference, so
		// it must refer to the Java Recipe class and not to a subclass.
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/config/Recipe", ref java_class_handle);
			}
		}

		// When a managed subclass calls a member, the call is made non-virtually against this
		// class so it reaches Recipe's Java implementation.
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		// Compared with GetType() in every instance member: equal means the object is exactly this
		// managed type and a plain virtual call is used, otherwise the non-virtual path is taken.
		protected override global::System.Type ThresholdType {
			get { return typeof (Recipe); }
		}

		// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		// JNI reference or leaves it with the caller.
		protected Recipe (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Method ID of the Java no-argument constructor, looked up once and reused for later
		// constructions.
		static IntPtr id_ctor;
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Recipe () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{

			// A non-zero handle means a Java peer is already attached to this wrapper, so creating
			// another would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// For a managed subclass the Java object is created from the subclass's own Java
				// type (found from GetType()), so Java overrides route back into the subclass.
				if (GetType () != typeof (Recipe)) {
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// The instance is created in two steps: the handle is stored with SetHandle
					// first, then FinishCreateInstance runs the Java constructor. During that
					// constructor, calls back into managed code can then find this wrapper.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Exact-type path: the Recipe constructor ID is resolved once against class_ref
				// and cached in id_ctor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the new local reference to the wrapper, so it is not
				// deleted separately here.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Cached delegate for Java calls to getProtocol on a managed subclass; built once by the
		// connector below and reused.
		private static Delegate cb_getProtocol;
#pragma warning disable 0169
		// Connector named in the Register attribute of Protocol; the runtime calls it when binding
		// a subclass's Java getProtocol to managed code. It wraps n_GetProtocol with
		// JNINativeWrapper.CreateDelegate.
		static Delegate GetGetProtocolHandler ()
		{
			if (cb_getProtocol == null)
				cb_getProtocol = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProtocol);
			return cb_getProtocol;
		}

		// Entry point from Java: finds the managed peer for the Java this (DoNotTransfer, since
		// the reference belongs to the Java caller) and reads its virtual Protocol.
		static IntPtr n_GetProtocol (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference, which the Java caller's frame then
			// owns and releases.
			return JNIEnv.ToLocalJniHandle (__this.Protocol);
		}
#pragma warning restore 0169

		// Zero until the first read of Protocol resolves getProtocol's method ID.
		static IntPtr id_getProtocol;
		// Reads the Protocol enum value from the Java object and wraps it as a managed Protocol.
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol Protocol {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='getProtocol' and count(parameter)=0]"
			[Register ("getProtocol", "()Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;", "GetGetProtocolHandler")]
			get {
				if (id_getProtocol == IntPtr.Zero)
					id_getProtocol = JNIEnv.GetMethodID (class_ref, "getProtocol", "()Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;");
				// Exact type: a virtual JNI call. From a subclass, a virtual call would reach the
				// subclass's Java override, which calls back into managed code. The non-virtual
				// call on ThresholdClass avoids that loop and reaches Recipe's own implementation.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol> (JNIEnv.CallObjectMethod (Handle, id_getProtocol), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.Protocol> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProtocol", "()Lcom/paypal/android/sdk/onetouch/core/enums/Protocol;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Cached delegate for Java calls to getThis, created on first request by
		// GetGetThisHandler.
		private static Delegate cb_getThis;
#pragma warning disable 0169
		// Connector named in RawThis's Register attribute; builds and caches the delegate for
		// n_GetThis.
		static Delegate GetGetThisHandler ()
		{
			if (cb_getThis == null)
				cb_getThis = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThis);
			return cb_getThis;
		}

		// Java-to-managed path for getThis: resolves the managed peer and returns a new local
		// reference to whatever its RawThis yields.
		static IntPtr n_GetThis (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RawThis);
		}
#pragma warning restore 0169

		// Abstract and without a managed-to-Java body, so every concrete subclass must supply it.
		// Java calls to getThis on such a subclass end up here through n_GetThis.
		protected abstract Java.Lang.Object RawThis {
			[Register ("getThis", "()Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetGetThisHandler")]
			get;
		}

		// Delegate cache for Java calls to getTarget; null until the connector first runs.
		private static Delegate cb_getTarget;
#pragma warning disable 0169
		// Connector for Target's Register attribute; wraps n_GetTarget once and returns the cached
		// delegate.
		static Delegate GetGetTargetHandler ()
		{
			if (cb_getTarget == null)
				cb_getTarget = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTarget);
			return cb_getTarget;
		}

		// Java-to-managed entry for getTarget: the peer's virtual Target is returned to Java as a
		// fresh local reference.
		static IntPtr n_GetTarget (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Target);
		}
#pragma warning restore 0169

		// Method ID for getTarget; it is resolved on the first read of Target.
		static IntPtr id_getTarget;
		// Reads the RequestTarget value from the Java object, using the same exact-type versus
		// subclass dispatch as Protocol.
		public virtual unsafe global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.RequestTarget Target {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='getTarget' and count(parameter)=0]"
			[Register ("getTarget", "()Lcom/paypal/android/sdk/onetouch/core/enums/RequestTarget;", "GetGetTargetHandler")]
			get {
				if (id_getTarget == IntPtr.Zero)
					id_getTarget = JNIEnv.GetMethodID (class_ref, "getTarget", "()Lcom/paypal/android/sdk/onetouch/core/enums/RequestTarget;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.RequestTarget> (JNIEnv.CallObjectMethod (Handle, id_getTarget), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.RequestTarget> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTarget", "()Lcom/paypal/android/sdk/onetouch/core/enums/RequestTarget;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Delegate cache for Java calls to getTargetIntentAction on a managed subclass.
		private static Delegate cb_getTargetIntentAction;
#pragma warning disable 0169
		// Connector that creates the n_GetTargetIntentAction delegate once and returns the cached
		// instance afterwards.
		static Delegate GetGetTargetIntentActionHandler ()
		{
			if (cb_getTargetIntentAction == null)
				cb_getTargetIntentAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTargetIntentAction);
			return cb_getTargetIntentAction;
		}

		// Strings cross back as new Java strings: NewString turns the managed result into a local
		// reference that the Java caller owns.
		static IntPtr n_GetTargetIntentAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TargetIntentAction);
		}
#pragma warning restore 0169

		// Method ID of getTargetIntentAction, looked up on first use.
		static IntPtr id_getTargetIntentAction;
		// Returns the Java getTargetIntentAction result as a managed string.
		public virtual unsafe string TargetIntentAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='getTargetIntentAction' and count(parameter)=0]"
			[Register ("getTargetIntentAction", "()Ljava/lang/String;", "GetGetTargetIntentActionHandler")]
			get {
				if (id_getTargetIntentAction == IntPtr.Zero)
					id_getTargetIntentAction = JNIEnv.GetMethodID (class_ref, "getTargetIntentAction", "()Ljava/lang/String;");
				// GetString with TransferLocalRef converts the returned Java string and takes over
				// its local reference.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTargetIntentAction), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTargetIntentAction", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Delegate cache for Java calls to getTargetPackagesInReversePriorityOrder.
		private static Delegate cb_getTargetPackagesInReversePriorityOrder;
#pragma warning disable 0169
		// Connector for the package list getter; it builds the delegate on first request.
		static Delegate GetGetTargetPackagesInReversePriorityOrderHandler ()
		{
			if (cb_getTargetPackagesInReversePriorityOrder == null)
				cb_getTargetPackagesInReversePriorityOrder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTargetPackagesInReversePriorityOrder);
			return cb_getTargetPackagesInReversePriorityOrder;
		}

		// Java-to-managed path: the managed IList<string> is handed back to Java as a
		// java.util.List local reference by JavaList<string>.ToLocalJniHandle.
		static IntPtr n_GetTargetPackagesInReversePriorityOrder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.TargetPackagesInReversePriorityOrder);
		}
#pragma warning restore 0169

		// Method ID for getTargetPackagesInReversePriorityOrder, resolved on first access.
		static IntPtr id_getTargetPackagesInReversePriorityOrder;
		// Package names from the Java list; the name and the Java method describe the order as
		// reverse priority.
		public virtual unsafe global::System.Collections.Generic.IList<string> TargetPackagesInReversePriorityOrder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='getTargetPackagesInReversePriorityOrder' and count(parameter)=0]"
			[Register ("getTargetPackagesInReversePriorityOrder", "()Ljava/util/List;", "GetGetTargetPackagesInReversePriorityOrderHandler")]
			get {
				if (id_getTargetPackagesInReversePriorityOrder == IntPtr.Zero)
					id_getTargetPackagesInReversePriorityOrder = JNIEnv.GetMethodID (class_ref, "getTargetPackagesInReversePriorityOrder", "()Ljava/util/List;");
				// The java.util.List result is converted to IList<string> by
				// JavaList<string>.FromJniHandle, which takes over the returned local reference.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getTargetPackagesInReversePriorityOrder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTargetPackagesInReversePriorityOrder", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Static method ID for getBrowserIntent. The method is static and has no callback, so
		// subclasses cannot override it.
		static IntPtr id_getBrowserIntent_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='getBrowserIntent' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("getBrowserIntent", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;", "")]
		public static unsafe global::Android.Content.Intent GetBrowserIntent (global::Android.Content.Context context, string browserSwitchUrl, string allowedBrowserPackage)
		{
			// GetStaticMethodID is needed because the Java method is static; an instance lookup
			// would not find it.
			if (id_getBrowserIntent_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getBrowserIntent_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getBrowserIntent", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;");
			// Both strings become Java local references before the call; they are released in the
			// finally block below.
			IntPtr native_browserSwitchUrl = JNIEnv.NewString (browserSwitchUrl);
			IntPtr native_allowedBrowserPackage = JNIEnv.NewString (allowedBrowserPackage);
			// The three arguments go into a stack array in the Java parameter order (Context, url,
			// package), which the JNI signature requires.
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_browserSwitchUrl);
				__args [2] = new JValue (native_allowedBrowserPackage);
				// The Intent is wrapped with TransferLocalRef, so the returned wrapper owns the
				// reference the call produced.
				var __rm = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getBrowserIntent_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// Deleting the two string references in finally keeps the local reference table
				// from growing even when the Java call throws; the context is passed directly and
				// gets no reference of its own.
				JNIEnv.DeleteLocalRef (native_browserSwitchUrl);
				JNIEnv.DeleteLocalRef (native_allowedBrowserPackage);
			}
		}

		// Delegate cache for Java calls to isValidAppTarget on a managed subclass.
		private static Delegate cb_isValidAppTarget_Landroid_content_Context_;
#pragma warning disable 0169
		// Connector for IsValidAppTarget; the delegate type Func<IntPtr, IntPtr, IntPtr, bool>
		// matches the JNI env, this and context arguments and the boolean result.
		static Delegate GetIsValidAppTarget_Landroid_content_Context_Handler ()
		{
			if (cb_isValidAppTarget_Landroid_content_Context_ == null)
				cb_isValidAppTarget_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsValidAppTarget_Landroid_content_Context_);
			return cb_isValidAppTarget_Landroid_content_Context_;
		}

		// Java-to-managed path: both the Java this and the context are wrapped with DoNotTransfer
		// because the Java caller still owns those references.
		static bool n_IsValidAppTarget_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsValidAppTarget (context);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_isValidAppTarget_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='isValidAppTarget' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isValidAppTarget", "(Landroid/content/Context;)Z", "GetIsValidAppTarget_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsValidAppTarget (global::Android.Content.Context context)
		{
			// Method ID for isValidAppTarget(Context), looked up on first use.
			if (id_isValidAppTarget_Landroid_content_Context_ == IntPtr.Zero)
				id_isValidAppTarget_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "isValidAppTarget", "(Landroid/content/Context;)Z");
			// One-slot argument array holding the context; no string conversion, so nothing needs
			// releasing afterwards.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			bool __ret;
			// Same dispatch rule as the getters: a virtual call for the exact type, a non-virtual
			// call on ThresholdClass for subclasses.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_isValidAppTarget_Landroid_content_Context_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isValidAppTarget", "(Landroid/content/Context;)Z"), __args);
			return __ret;
		}

		// Delegate cache for the two-argument, overridable isValidBrowserTarget.
		private static Delegate cb_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
		// Connector for the instance overload; the three-argument static overload below has no
		// connector.
		static Delegate GetIsValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_IsValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_);
			return cb_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_;
		}

		// Java-to-managed path for isValidBrowserTarget(Context, String): the URL is read with
		// GetString and DoNotTransfer, leaving its reference with Java.
		static bool n_IsValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_browserSwitchUrl)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			string browserSwitchUrl = JNIEnv.GetString (native_browserSwitchUrl, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsValidBrowserTarget (context, browserSwitchUrl);
			return __ret;
		}
#pragma warning restore 0169

		// Method ID for the two-argument instance overload; it is kept apart from the static
		// three-argument ID because the signatures differ.
		static IntPtr id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='isValidBrowserTarget' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("isValidBrowserTarget", "(Landroid/content/Context;Ljava/lang/String;)Z", "GetIsValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsValidBrowserTarget (global::Android.Content.Context context, string browserSwitchUrl)
		{
			if (id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isValidBrowserTarget", "(Landroid/content/Context;Ljava/lang/String;)Z");
			// The URL becomes a Java local reference, which is deleted in the finally block once
			// the call returns or throws.
			IntPtr native_browserSwitchUrl = JNIEnv.NewString (browserSwitchUrl);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_browserSwitchUrl);
				bool __ret;
				// Exact-type callers dispatch virtually; subclass callers make a non-virtual call
				// on ThresholdClass so an override calling the base does not loop.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isValidBrowserTarget", "(Landroid/content/Context;Ljava/lang/String;)Z"), __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_browserSwitchUrl);
			}
		}

		// Static method ID for the three-argument isValidBrowserTarget, which also takes an
		// allowed browser package.
		static IntPtr id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='isValidBrowserTarget' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("isValidBrowserTarget", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidBrowserTarget (global::Android.Content.Context context, string browserSwitchUrl, string allowedBrowserPackage)
		{
			// Resolved with GetStaticMethodID and cached; as a static call it needs no handle or
			// ThresholdType check.
			if (id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isValidBrowserTarget", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Z");
			// Two string references are created here, and both are released in finally after the
			// boolean comes back.
			IntPtr native_browserSwitchUrl = JNIEnv.NewString (browserSwitchUrl);
			IntPtr native_allowedBrowserPackage = JNIEnv.NewString (allowedBrowserPackage);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_browserSwitchUrl);
				__args [2] = new JValue (native_allowedBrowserPackage);
				// CallStaticBooleanMethod returns a plain bool, so no result reference needs to be
				// wrapped or freed.
				var __rm = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidBrowserTarget_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_browserSwitchUrl);
				JNIEnv.DeleteLocalRef (native_allowedBrowserPackage);
			}
		}

		// Delegate cache for Java calls to protocol(String) on a managed subclass.
		private static Delegate cb_protocol_Ljava_lang_String_;
#pragma warning disable 0169
		// Connector for InvokeProtocol; it creates the n_InvokeProtocol_Ljava_lang_String_
		// delegate once.
		static Delegate GetInvokeProtocol_Ljava_lang_String_Handler ()
		{
			if (cb_protocol_Ljava_lang_String_ == null)
				cb_protocol_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeProtocol_Ljava_lang_String_);
			return cb_protocol_Ljava_lang_String_;
		}

		// Java-to-managed path: converts the Java string argument, calls the peer's
		// InvokeProtocol, and returns its result to Java as a new local reference.
		static IntPtr n_InvokeProtocol_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_protocol)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string protocol = JNIEnv.GetString (native_protocol, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeProtocol (protocol));
			return __ret;
		}
#pragma warning restore 0169

		// Method ID for protocol(String); the Java signature returns a Recipe.
		static IntPtr id_protocol_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='protocol' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("protocol", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetInvokeProtocol_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object InvokeProtocol (string protocol)
		{
			// Resolved against class_ref on first use. In the subclass branch the ID is fetched
			// again from ThresholdClass.
			if (id_protocol_Ljava_lang_String_ == IntPtr.Zero)
				id_protocol_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "protocol", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			// The protocol string becomes a Java local reference, which the finally block
			// releases.
			IntPtr native_protocol = JNIEnv.NewString (protocol);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_protocol);
				global::Java.Lang.Object __ret;
				// The returned Recipe comes back as a plain Java.Lang.Object wrapper that owns the
				// returned reference.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_protocol_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "protocol", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_protocol);
			}
		}

		// Delegate cache for Java calls to supportedLocale(String) on a managed subclass.
		private static Delegate cb_supportedLocale_Ljava_lang_String_;
#pragma warning disable 0169
		// Connector named in SupportedLocale's Register attribute; wraps the callback once and
		// reuses it.
		static Delegate GetSupportedLocale_Ljava_lang_String_Handler ()
		{
			if (cb_supportedLocale_Ljava_lang_String_ == null)
				cb_supportedLocale_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SupportedLocale_Ljava_lang_String_);
			return cb_supportedLocale_Ljava_lang_String_;
		}

		// Java-to-managed path: reads the locale string without taking ownership and passes the
		// peer's SupportedLocale result back as a local reference.
		static IntPtr n_SupportedLocale_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_supportedLocale)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string supportedLocale = JNIEnv.GetString (native_supportedLocale, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SupportedLocale (supportedLocale));
			return __ret;
		}
#pragma warning restore 0169

		// Method ID for supportedLocale(String), resolved on the first call.
		static IntPtr id_supportedLocale_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='supportedLocale' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("supportedLocale", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetSupportedLocale_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object SupportedLocale (string supportedLocale)
		{
			// Lazy lookup: zero means not yet resolved, and the resolved ID is kept for all later
			// calls.
			if (id_supportedLocale_Ljava_lang_String_ == IntPtr.Zero)
				id_supportedLocale_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "supportedLocale", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			// The locale string is turned into a Java string local reference, which is released in
			// finally whatever the call's outcome.
			IntPtr native_supportedLocale = JNIEnv.NewString (supportedLocale);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_supportedLocale);
				global::Java.Lang.Object __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_supportedLocale_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "supportedLocale", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_supportedLocale);
			}
		}

		// Delegate cache for Java calls to target(RequestTarget) on a managed subclass.
		private static Delegate cb_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_;
#pragma warning disable 0169
		// Connector for InvokeTarget; builds the delegate for n_InvokeTarget_… on its first call.
		static Delegate GetInvokeTarget_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_Handler ()
		{
			if (cb_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_ == null)
				cb_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeTarget_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_);
			return cb_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_;
		}

		// Java-to-managed path: wraps the RequestTarget argument without taking its reference,
		// calls InvokeTarget, and returns the result as a new local reference.
		static IntPtr n_InvokeTarget_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_ (IntPtr jnienv, IntPtr native__this, IntPtr native_target)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.RequestTarget target = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.RequestTarget> (native_target, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeTarget (target));
			return __ret;
		}
#pragma warning restore 0169

		// Method ID for target(RequestTarget); the signature returns a Recipe.
		static IntPtr id_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='target' and count(parameter)=1 and parameter[1][@type='com.paypal.android.sdk.onetouch.core.enums.RequestTarget']]"
		[Register ("target", "(Lcom/paypal/android/sdk/onetouch/core/enums/RequestTarget;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetInvokeTarget_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_Handler")]
		public virtual unsafe global::Java.Lang.Object InvokeTarget (global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.RequestTarget target)
		{
			// Looked up once against class_ref and cached for later calls.
			if (id_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_ == IntPtr.Zero)
				id_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_ = JNIEnv.GetMethodID (class_ref, "target", "(Lcom/paypal/android/sdk/onetouch/core/enums/RequestTarget;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			// The RequestTarget wrapper is passed directly into the argument slot, so no local
			// reference is created and there is no try/finally here.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (target);
			global::Java.Lang.Object __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_target_Lcom_paypal_android_sdk_onetouch_core_enums_RequestTarget_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "target", "(Lcom/paypal/android/sdk/onetouch/core/enums/RequestTarget;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		// Delegate cache for Java calls to targetIntentAction(String).
		private static Delegate cb_targetIntentAction_Ljava_lang_String_;
#pragma warning disable 0169
		// Connector for InvokeTargetIntentAction; it caches the delegate after its first use.
		static Delegate GetInvokeTargetIntentAction_Ljava_lang_String_Handler ()
		{
			if (cb_targetIntentAction_Ljava_lang_String_ == null)
				cb_targetIntentAction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeTargetIntentAction_Ljava_lang_String_);
			return cb_targetIntentAction_Ljava_lang_String_;
		}

		// Java-to-managed path: converts the action string and hands the peer's result back to
		// Java as a new local reference.
		static IntPtr n_InvokeTargetIntentAction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetIntentAction)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string targetIntentAction = JNIEnv.GetString (native_targetIntentAction, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeTargetIntentAction (targetIntentAction));
			return __ret;
		}
#pragma warning restore 0169

		// Method ID for targetIntentAction(String), resolved on demand.
		static IntPtr id_targetIntentAction_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='targetIntentAction' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("targetIntentAction", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetInvokeTargetIntentAction_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object InvokeTargetIntentAction (string targetIntentAction)
		{
			if (id_targetIntentAction_Ljava_lang_String_ == IntPtr.Zero)
				id_targetIntentAction_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "targetIntentAction", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			// The action string becomes a Java local reference, released in the finally block
			// below.
			IntPtr native_targetIntentAction = JNIEnv.NewString (targetIntentAction);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_targetIntentAction);
				global::Java.Lang.Object __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_targetIntentAction_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "targetIntentAction", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_targetIntentAction);
			}
		}

		// Delegate cache for Java calls to targetPackage(String) on a managed subclass.
		private static Delegate cb_targetPackage_Ljava_lang_String_;
#pragma warning disable 0169
		// Connector named in TargetPackage's Register attribute; it creates the delegate once.
		static Delegate GetTargetPackage_Ljava_lang_String_Handler ()
		{
			if (cb_targetPackage_Ljava_lang_String_ == null)
				cb_targetPackage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TargetPackage_Ljava_lang_String_);
			return cb_targetPackage_Ljava_lang_String_;
		}

		// Java-to-managed path: reads the single package name and returns the peer's TargetPackage
		// result as a new local reference.
		static IntPtr n_TargetPackage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_singleTargetPackage)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Config.Recipe> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string singleTargetPackage = JNIEnv.GetString (native_singleTargetPackage, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.TargetPackage (singleTargetPackage));
			return __ret;
		}
#pragma warning restore 0169

		// Method ID for targetPackage(String); the signature returns a Recipe.
		static IntPtr id_targetPackage_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.config']/class[@name='Recipe']/method[@name='targetPackage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("targetPackage", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;", "GetTargetPackage_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object TargetPackage (string singleTargetPackage)
		{
			if (id_targetPackage_Ljava_lang_String_ == IntPtr.Zero)
				id_targetPackage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "targetPackage", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;");
			// The package name becomes a Java local reference, which the finally block deletes
			// after the call returns or throws.
			IntPtr native_singleTargetPackage = JNIEnv.NewString (singleTargetPackage);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_singleTargetPackage);
				global::Java.Lang.Object __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_targetPackage_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "targetPackage", "(Ljava/lang/String;)Lcom/paypal/android/sdk/onetouch/core/config/Recipe;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releasing here keeps the local reference table bounded when this method is
				// called many times in a row.
				JNIEnv.DeleteLocalRef (native_singleTargetPackage);
			}
		}
	}
}
