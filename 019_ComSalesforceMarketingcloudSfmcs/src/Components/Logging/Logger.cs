/*
 * Exposes a Java logger class (`com/salesforce/marketingcloud/sfmcsdk/components/logging/Logger`)
 * to managed code and lets managed subclasses override it. Calls go both ways. Going out, each
 * property or method turns its arguments into JNI handles and invokes the Java method through the
 * shared static `_members` table, using an id string of the form `"name.signature"`. Coming in,
 * the `Register` attributes name handler getters; those getters hand the runtime cached delegates
 * to the static `n_` callbacks, which turn Java handles back into managed objects and call the
 * virtual members. Every outgoing call that creates a local reference deletes it in `finally`, and
 * `GC.KeepAlive` holds managed argument wrappers until the JNI call has returned. The nested
 * `Companion` type wraps the Java `Logger$Companion` class in the same way.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging {
	/// <summary>
	/// <para>Contract definition for a logger implementation.</para>
	/// </summary>
	/// <java-name>
	/// com/salesforce/marketingcloud/sfmcsdk/components/logging/Logger
	/// </java-name>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/logging/Logger", DoNotGenerateAcw=true)]
	public abstract partial class Logger : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle held by the static peer-member table, the same handle that
		/// `ThresholdClass` reports.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base `Java.Lang.Object` the static member table, so member lookups made
		/// through the base resolve against this Java class rather than a subclass.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1012:UsePropertiesWhereAppropriateAnalyzer", Justification = "Bindings")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle that marks this wrapper's level in the Java type
		/// hierarchy; it is read from the same table as `class_ref`.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type registered together with the Java class name in `_members`,
		/// which is `Logger` itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. `transfer` tells the base whether this wrapper takes
		/// ownership of `javaReference` or leaves it with the caller.
		/// </summary>
		protected Logger (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The base is given a zero handle, so no Java object exists yet. If `Handle` is already
		/// non-zero, the Java object was created first and this peer is only being attached to it,
		/// so creating another object would be wrong.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Logger () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// `StartCreateInstance` creates the Java object for `GetType()`, so a managed subclass
			// gets its own Java type. `SetHandle` takes over the returned local reference, and
			// `FinishCreateInstance` then runs the no-argument Java constructor on it. The order
			// matters: the handle must be set before the constructor finishes, so callbacks made
			// during construction can find this peer.
			try {
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Static table shared by every `Logger` instance. It maps the JNI class name to
		/// `typeof(Logger)`, and all instance calls below resolve their Java methods through it,
		/// using the `__id` strings as keys.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/logging/Logger", typeof (Logger));
		
		/// <summary>
		/// The getter calls `getListener` virtually and wraps the returned local reference, taking
		/// ownership of it (`TransferLocalRef`). A null Java result comes back as null.
		/// </summary>
		public virtual unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.ILogListener? Listener {
			[global::Android.Runtime.Register ("getListener", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogListener;", "GetGetListenerHandler")]
			get {
				const string __id = "getListener.()Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogListener;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.ILogListener> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// A null `value` is sent as a zero handle, which Java receives as null. `KeepAlive` in
			// `finally` stops the wrapper from being collected while Java may still be using its
			// handle during the call.
			[global::Android.Runtime.Register ("setListener", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogListener;)V", "GetSetListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_Handler")]
			set {
				const string __id = "setListener.(Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}
		
		/// <summary>
		/// Same path as `Listener`, but the null-forgiving `!` declares the wrapped level non-null.
		/// A null `value` passed to the setter is still sent as a zero handle.
		/// </summary>
		public virtual unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel LogLevel {
			[global::Android.Runtime.Register ("getLogLevel", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogLevel;", "GetGetLogLevelHandler")]
			get {
				const string __id = "getLogLevel.()Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogLevel;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setLogLevel", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogLevel;)V", "GetSetLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_Handler")]
			set {
				const string __id = "setLogLevel.(Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogLevel;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}
		
		/// <summary>
		/// The getter gives a `JavaList&lt;string&gt;` view over the `java.util.List` that Java
		/// returns, taking ownership of that local reference.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<string>? RedactedValues {
			[global::Android.Runtime.Register ("getRedactedValues", "()Ljava/util/List;", "GetGetRedactedValuesHandler")]
			get {
				const string __id = "getRedactedValues.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// `ToLocalJniHandle` turns the managed list into a Java list reference before the
			// `try`. The reference is deleted in `finally` whether or not the Java call throws.
			[global::Android.Runtime.Register ("setRedactedValues", "(Ljava/util/List;)V", "GetSetRedactedValues_Ljava_util_List_Handler")]
			set {
				const string __id = "setRedactedValues.(Ljava/util/List;)V";
				IntPtr native_value = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}
			}
		}
		
		/// <summary>
		/// Invoked non-virtually, so the `createTag` implementation of this Java class runs even on
		/// a subclass instance. The empty third argument to `Register` means no managed override is
		/// wired up. The tag's local string reference is deleted in `finally`, and the result's
		/// reference is released by `GetString` with `TransferLocalRef`.
		/// </summary>
		[global::Android.Runtime.Register ("createTag", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string CreateTag (string tag)
		{
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("createTag.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
			}
		}
		
		/// <summary>
		/// Same non-virtual call as the string overload, but it takes a Kotlin class object; a null
		/// `clazz` is sent as Java null. No local reference is created here, so only `KeepAlive` is
		/// needed.
		/// </summary>
		[global::Android.Runtime.Register ("createTag", "(Lkotlin/reflect/KClass;)Ljava/lang/String;", "")]
		public unsafe string CreateTag (global::Kotlin.Reflect.IKClass clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (clazz == null ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("createTag.(Lkotlin/reflect/KClass;)Ljava/lang/String;", this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
			}
		}
		
		/// <summary>
		/// Cached delegate for the `getListener` callback. It is created on first request and
		/// reused afterwards, so JNI registration always receives the same delegate.
		/// </summary>
		static Delegate? cb_getListener;
#pragma warning disable 0169
		/// <summary>
		/// Named in the `Register` attribute on the `Listener` getter. The runtime asks for it when
		/// a managed subclass is registered, and it returns `n_GetListener` wrapped by
		/// `JNINativeWrapper.CreateDelegate`.
		/// </summary>
		static Delegate GetGetListenerHandler ()
		{
			if (cb_getListener == null)
				cb_getListener = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetListener);
			return cb_getListener;
		}

		/// <summary>
		/// Java-to-managed entry for `getListener`. `DoNotTransfer` is used because the `this`
		/// reference belongs to the JNI caller. It reads `Listener`, which may be a managed
		/// override, and returns a new local reference, or zero for null.
		/// </summary>
		static IntPtr n_GetListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Listener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `setListener` callback, filled lazily by the getter below.
		/// </summary>
		static Delegate? cb_setListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the `Listener` setter's `Register` attribute; it wraps `n_SetListener_…` once
		/// and reuses it.
		/// </summary>
		static Delegate GetSetListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_Handler ()
		{
			if (cb_setListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_ == null)
				cb_setListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_);
			return cb_setListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_;
		}

		/// <summary>
		/// Resolves both the peer and the incoming listener without taking ownership of their
		/// references, then assigns through the virtual `Listener` setter. A zero `native_value`
		/// assigns null.
		/// </summary>
		static void n_SetListener_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.ILogListener? value = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.ILogListener> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Listener = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `getLogLevel` callback.
		/// </summary>
		static Delegate? cb_getLogLevel;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps `n_GetLogLevel`; this is the handler named on the `LogLevel` getter.
		/// </summary>
		static Delegate GetGetLogLevelHandler ()
		{
			if (cb_getLogLevel == null)
				cb_getLogLevel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLogLevel);
			return cb_getLogLevel;
		}

		/// <summary>
		/// Returns the managed `LogLevel`, possibly overridden, as a new local reference for the
		/// Java caller.
		/// </summary>
		static IntPtr n_GetLogLevel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.LogLevel);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `setLogLevel` callback.
		/// </summary>
		static Delegate? cb_setLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps `n_SetLogLevel_…`; this is the handler named on the `LogLevel` setter.
		/// </summary>
		static Delegate GetSetLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_Handler ()
		{
			if (cb_setLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_ == null)
				cb_setLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_);
			return cb_setLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_;
		}

		/// <summary>
		/// Wraps the incoming Java level without owning it and forwards it through the virtual
		/// setter. The `!` declares it non-null even when Java passed null.
		/// </summary>
		static void n_SetLogLevel_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel value = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.LogLevel = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `getRedactedValues` callback.
		/// </summary>
		static Delegate? cb_getRedactedValues;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps `n_GetRedactedValues`; this is the handler named on the `RedactedValues`
		/// getter.
		/// </summary>
		static Delegate GetGetRedactedValuesHandler ()
		{
			if (cb_getRedactedValues == null)
				cb_getRedactedValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRedactedValues);
			return cb_getRedactedValues;
		}

		/// <summary>
		/// Converts the managed list into a Java list reference for the caller. Ownership of that
		/// local reference passes to Java on return.
		/// </summary>
		static IntPtr n_GetRedactedValues (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.RedactedValues);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `setRedactedValues` callback.
		/// </summary>
		static Delegate? cb_setRedactedValues_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps `n_SetRedactedValues_…`; this is the handler named on the `RedactedValues`
		/// setter.
		/// </summary>
		static Delegate GetSetRedactedValues_Ljava_util_List_Handler ()
		{
			if (cb_setRedactedValues_Ljava_util_List_ == null)
				cb_setRedactedValues_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRedactedValues_Ljava_util_List_);
			return cb_setRedactedValues_Ljava_util_List_;
		}

		/// <summary>
		/// Views the incoming `java.util.List` as `JavaList&lt;string&gt;` without taking
		/// ownership, then assigns it through the virtual setter. The `!` passes null on if Java
		/// sent null.
		/// </summary>
		static void n_SetRedactedValues_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<string>? value = global::Android.Runtime.JavaList<string>.FromJniHandle (native_value, JniHandleOwnership.DoNotTransfer);
			__this.RedactedValues = value!;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the three-argument `d` callback.
		/// </summary>
		static Delegate? cb_d_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_;
#pragma warning disable 0169
		/// <summary>
		/// Named by `D(string, Throwable, IFunction0)`; wraps the matching `n_` method once.
		/// </summary>
		static Delegate GetD_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_Handler ()
		{
			if (cb_d_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ == null)
				cb_d_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_D_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_);
			return cb_d_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_;
		}

		/// <summary>
		/// Unpacks the tag, the throwable and the message function, each without taking ownership.
		/// The throwable may stay null. Tag and function are forced non-null with `!` before
		/// calling the virtual `D`.
		/// </summary>
		static void n_D_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_throwable, IntPtr native_lazyMsg)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable? throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? lazyMsg = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_lazyMsg, JniHandleOwnership.DoNotTransfer);
			__this.D (tag!, throwable, lazyMsg!);
		}
#pragma warning restore 0169
		
		/// <summary>
		/// Sends a tag, an optional throwable and a message supplied as a Kotlin `Function0`, not
		/// as a string. For example, `D("Net", null, fn)` builds the arguments as [new Java string
		/// "Net", zero, `fn.Handle`]. After the virtual call, the reference for "Net" is deleted,
		/// and `throwable` and `fn` are kept alive until that point.
		/// </summary>
		[global::Android.Runtime.Register ("d", "(Ljava/lang/String;Ljava/lang/Throwable;Lkotlin/jvm/functions/Function0;)V", "GetD_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_Handler")]
		public virtual unsafe void D (string tag, global::Java.Lang.Throwable? throwable, global::Kotlin.Jvm.Functions.IFunction0 lazyMsg)
		{
			const string __id = "d.(Ljava/lang/String;Ljava/lang/Throwable;Lkotlin/jvm/functions/Function0;)V";
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (throwable == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) throwable).Handle);
				__args [2] = new JniArgumentValue (lazyMsg == null ? IntPtr.Zero : ((global::Java.Lang.Object) lazyMsg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::System.GC.KeepAlive (throwable);
				global::System.GC.KeepAlive (lazyMsg);
			}
		}
		
		/// <summary>
		/// Cached delegate for the two-argument `d` callback, which has no throwable.
		/// </summary>
		static Delegate? cb_d_Ljava_lang_String_Lkotlin_jvm_functions_Function0_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps `n_D_Ljava_lang_String_Lkotlin_jvm_functions_Function0_` for the
		/// two-argument `D` overload.
		/// </summary>
		static Delegate GetD_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Handler ()
		{
			if (cb_d_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ == null)
				cb_d_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_D_Ljava_lang_String_Lkotlin_jvm_functions_Function0_);
			return cb_d_Ljava_lang_String_Lkotlin_jvm_functions_Function0_;
		}

		/// <summary>
		/// Same unpacking as the three-argument callback, minus the throwable; then it calls the
		/// two-argument `D`.
		/// </summary>
		static void n_D_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_lazyMsg)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? lazyMsg = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_lazyMsg, JniHandleOwnership.DoNotTransfer);
			__this.D (tag!, lazyMsg!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Two-argument form of `D`. Only the tag needs a local reference of its own, and it is
		/// freed in `finally`; the function wrapper is kept alive until the call ends.
		/// </summary>
		[global::Android.Runtime.Register ("d", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", "GetD_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Handler")]
		public virtual unsafe void D (string tag, global::Kotlin.Jvm.Functions.IFunction0 lazyMsg)
		{
			const string __id = "d.(Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V";
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (lazyMsg == null ? IntPtr.Zero : ((global::Java.Lang.Object) lazyMsg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::System.GC.KeepAlive (lazyMsg);
			}
		}
		
		/// <summary>
		/// Cached delegate for the three-argument `e` callback.
		/// </summary>
		static Delegate? cb_e_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps the three-argument `e` callback; this is the handler named on `E(string,
		/// Throwable, IFunction0)`.
		/// </summary>
		static Delegate GetE_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_Handler ()
		{
			if (cb_e_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ == null)
				cb_e_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_E_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_);
			return cb_e_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_;
		}

		/// <summary>
		/// Unpacks tag, optional throwable and message function, as `D` does, then dispatches to
		/// the virtual `E`.
		/// </summary>
		static void n_E_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_throwable, IntPtr native_lazyMsg)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable? throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? lazyMsg = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_lazyMsg, JniHandleOwnership.DoNotTransfer);
			__this.E (tag!, throwable, lazyMsg!);
		}
#pragma warning restore 0169
		
		/// <summary>
		/// Marshals like the three-argument `D` but targets Java's `e` method: tag as a new local
		/// string, throwable or zero, function handle or zero. The tag reference is freed
		/// afterwards.
		/// </summary>
		[global::Android.Runtime.Register ("e", "(Ljava/lang/String;Ljava/lang/Throwable;Lkotlin/jvm/functions/Function0;)V", "GetE_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_Handler")]
		public virtual unsafe void E (string tag, global::Java.Lang.Throwable? throwable, global::Kotlin.Jvm.Functions.IFunction0 lazyMsg)
		{
			const string __id = "e.(Ljava/lang/String;Ljava/lang/Throwable;Lkotlin/jvm/functions/Function0;)V";
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (throwable == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) throwable).Handle);
				__args [2] = new JniArgumentValue (lazyMsg == null ? IntPtr.Zero : ((global::Java.Lang.Object) lazyMsg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::System.GC.KeepAlive (throwable);
				global::System.GC.KeepAlive (lazyMsg);
			}
		}
		
		/// <summary>
		/// Cached delegate for the two-argument `e` callback.
		/// </summary>
		static Delegate? cb_e_Ljava_lang_String_Lkotlin_jvm_functions_Function0_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps the two-argument `e` callback for registration.
		/// </summary>
		static Delegate GetE_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Handler ()
		{
			if (cb_e_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ == null)
				cb_e_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_E_Ljava_lang_String_Lkotlin_jvm_functions_Function0_);
			return cb_e_Ljava_lang_String_Lkotlin_jvm_functions_Function0_;
		}

		/// <summary>
		/// Resolves tag and message function without ownership and calls the two-argument `E`.
		/// </summary>
		static void n_E_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_lazyMsg)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? lazyMsg = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_lazyMsg, JniHandleOwnership.DoNotTransfer);
			__this.E (tag!, lazyMsg!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Two-argument form of `E`. The tag's local reference is deleted in `finally`, and the
		/// function wrapper is kept alive.
		/// </summary>
		[global::Android.Runtime.Register ("e", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", "GetE_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Handler")]
		public virtual unsafe void E (string tag, global::Kotlin.Jvm.Functions.IFunction0 lazyMsg)
		{
			const string __id = "e.(Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V";
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (lazyMsg == null ? IntPtr.Zero : ((global::Java.Lang.Object) lazyMsg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::System.GC.KeepAlive (lazyMsg);
			}
		}
		
		/// <summary>
		/// Cached delegate for the three-argument `w` callback.
		/// </summary>
		static Delegate? cb_w_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps the three-argument `w` callback; this is the handler named on `W(string,
		/// Throwable, IFunction0)`.
		/// </summary>
		static Delegate GetW_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_Handler ()
		{
			if (cb_w_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ == null)
				cb_w_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_W_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_);
			return cb_w_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_;
		}

		/// <summary>
		/// Unpacks tag, optional throwable and message function, then dispatches to the virtual
		/// `W`.
		/// </summary>
		static void n_W_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_throwable, IntPtr native_lazyMsg)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable? throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? lazyMsg = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_lazyMsg, JniHandleOwnership.DoNotTransfer);
			__this.W (tag!, throwable, lazyMsg!);
		}
#pragma warning restore 0169
		
		/// <summary>
		/// Marshals like the three-argument `D` but invokes Java's `w`. Arguments are ordered tag,
		/// throwable, function, matching the JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("w", "(Ljava/lang/String;Ljava/lang/Throwable;Lkotlin/jvm/functions/Function0;)V", "GetW_Ljava_lang_String_Ljava_lang_Throwable_Lkotlin_jvm_functions_Function0_Handler")]
		public virtual unsafe void W (string tag, global::Java.Lang.Throwable? throwable, global::Kotlin.Jvm.Functions.IFunction0 lazyMsg)
		{
			const string __id = "w.(Ljava/lang/String;Ljava/lang/Throwable;Lkotlin/jvm/functions/Function0;)V";
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (throwable == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) throwable).Handle);
				__args [2] = new JniArgumentValue (lazyMsg == null ? IntPtr.Zero : ((global::Java.Lang.Object) lazyMsg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::System.GC.KeepAlive (throwable);
				global::System.GC.KeepAlive (lazyMsg);
			}
		}
		
		/// <summary>
		/// Cached delegate for the two-argument `w` callback.
		/// </summary>
		static Delegate? cb_w_Ljava_lang_String_Lkotlin_jvm_functions_Function0_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps the two-argument `w` callback for registration.
		/// </summary>
		static Delegate GetW_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Handler ()
		{
			if (cb_w_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ == null)
				cb_w_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_W_Ljava_lang_String_Lkotlin_jvm_functions_Function0_);
			return cb_w_Ljava_lang_String_Lkotlin_jvm_functions_Function0_;
		}

		/// <summary>
		/// Resolves tag and message function without ownership and calls the two-argument `W`.
		/// </summary>
		static void n_W_Ljava_lang_String_Lkotlin_jvm_functions_Function0_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_lazyMsg)
		{
			global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? lazyMsg = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_lazyMsg, JniHandleOwnership.DoNotTransfer);
			__this.W (tag!, lazyMsg!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Two-argument form of `W`. The tag reference is freed and the function wrapper kept
		/// alive, as in the other two-argument calls.
		/// </summary>
		[global::Android.Runtime.Register ("w", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V", "GetW_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Handler")]
		public virtual unsafe void W (string tag, global::Kotlin.Jvm.Functions.IFunction0 lazyMsg)
		{
			const string __id = "w.(Ljava/lang/String;Lkotlin/jvm/functions/Function0;)V";
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_tag);
				__args [1] = new JniArgumentValue (lazyMsg == null ? IntPtr.Zero : ((global::Java.Lang.Object) lazyMsg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::System.GC.KeepAlive (lazyMsg);
			}
		}
		
		/// <summary>
		/// Builds an `ILogListenerImplementor` around this logger instance.
		/// </summary>
		private ILogListenerImplementor __CreateILogListenerImplementor() => new ILogListenerImplementor(this);
		
		/// <summary>
		/// Wraps the Java class `Logger$Companion` with its own static member table. It is sealed,
		/// and its calls resolve only against that class.
		/// </summary>
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/logging/Logger$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {

			/// <summary>
			/// Class handle of `Logger$Companion`, taken from the companion's own `_members`, not
			/// from the outer logger's.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points base-class member lookups at the companion's member table.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1012:UsePropertiesWhereAppropriateAnalyzer", Justification = "Bindings")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Companion class handle, read from the same table as `class_ref`.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed companion type registered in the companion's `_members`.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java companion object. The `internal` access limits direct
			/// wrapping to this assembly.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			/// <summary>
			/// Member table keyed on the `Logger$Companion` JNI name; all companion construction
			/// resolves through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/logging/Logger$Companion", typeof (Companion));
			
			/// <summary>
			/// Calls the Java constructor that takes a
			/// `kotlin/jvm/internal/DefaultConstructorMarker`. A null marker is sent as a zero
			/// handle. The handle check and the start, set, finish order match the `Logger`
			/// constructor, and the marker is kept alive until construction completes.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1035:RemoveRedundantConstructor", Justification = "Preserve explicitly declared constructor.")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_constructor_marker == null ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}
			
		}
	}
}
