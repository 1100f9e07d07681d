/*
 * Exposes a Java configuration class and its nested builder to C# through the Java Native
 * Interface, so managed code can read flags and label maps held on the Java object, and managed
 * subclasses can override them. Each Java method has up to three parts: a managed member, a lazily
 * cached connector delegate, and a static n_ callback. The managed member looks up the Java method
 * by a "name.signature" id and invokes it through the shared static _members table. The n_
 * callback turns a call arriving from Java back into a call on the managed peer. Arguments cross
 * as local JNI references that are created before the call and deleted in a finally block, while
 * the builder also reads and writes Java instance fields directly.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace JalvoLio {
	/// <summary>
	/// Maps this abstract type onto the existing Java class named here. DoNotGenerateAcw stops a
	/// separate Java wrapper class from being produced for it, so Java instances of that class are
	/// wrapped, not re-declared.
	/// </summary>
	[global::Android.Runtime.Register ("com/jalvolio/ClientConfiguration", DoNotGenerateAcw=true)]
	public abstract class ClientConfiguration : global::JalvoLio.Utils.Cpp.CppJavaBinder {
		/// <summary>
		/// Raw JNI handle of the Java class itself, read through _members, for internal code that
		/// needs the class rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the per-type peer table, which it uses to resolve the
		/// method ids used below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object machinery which Java class
		/// and managed type this binding stops at, so a managed subclass can be told apart from the
		/// bound type itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the given
		/// reference. It is the only constructor of this class, so managed code can wrap a Java
		/// ClientConfiguration it receives but cannot create a new one here.
		/// </summary>
		protected ClientConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached connector delegate, left null until first requested; every cb_ field in this file
		/// follows the same check-null-then-assign pattern.
		/// </summary>
		static Delegate cb_isHttpRedirectCachingEnabled;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on IsHttpRedirectCachingEnabled names this method as its
		/// connector; the runtime asks it for a delegate when a managed subclass overrides the
		/// getter. JNINativeWrapper.CreateDelegate wraps n_IsHttpRedirectCachingEnabled so
		/// exceptions thrown in managed code are passed back to Java.
		/// </summary>
		static Delegate GetIsHttpRedirectCachingEnabledHandler ()
		{
			if (cb_isHttpRedirectCachingEnabled == null)
				cb_isHttpRedirectCachingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHttpRedirectCachingEnabled);
			return cb_isHttpRedirectCachingEnabled;
		}

		/// <summary>
		/// Called from Java: finds the managed peer for native__this with DoNotTransfer because the
		/// JNI caller still owns that reference, then reads the virtual property, which resolves to
		/// the managed override.
		/// </summary>
		static bool n_IsHttpRedirectCachingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsHttpRedirectCachingEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual so managed subclasses can override it; the base getter forwards to the Java
		/// method.
		/// </summary>
		public virtual unsafe bool IsHttpRedirectCachingEnabled {
			[Register ("isHttpRedirectCachingEnabled", "()Z", "GetIsHttpRedirectCachingEnabledHandler")]
			get {
				// The id joins the Java method name to its JNI signature, where ()Z means no
				// arguments and a boolean result; both parts must match the Java declaration
				// exactly or the lookup fails.
				const string __id = "isHttpRedirectCachingEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for the keep-alive measurement getter, filled on first request.
		/// </summary>
		static Delegate cb_isKeepAliveMeasurementEnabled;
#pragma warning disable 0169
		static Delegate GetIsKeepAliveMeasurementEnabledHandler ()
		{
			if (cb_isKeepAliveMeasurementEnabled == null)
				cb_isKeepAliveMeasurementEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsKeepAliveMeasurementEnabled);
			return cb_isKeepAliveMeasurementEnabled;
		}

		/// <summary>
		/// Same route as n_IsHttpRedirectCachingEnabled: borrow the peer without ownership, then
		/// read the virtual property.
		/// </summary>
		static bool n_IsKeepAliveMeasurementEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsKeepAliveMeasurementEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// A boolean Java getter with no arguments, bound like IsHttpRedirectCachingEnabled.
		/// </summary>
		public virtual unsafe bool IsKeepAliveMeasurementEnabled {
			[Register ("isKeepAliveMeasurementEnabled", "()Z", "GetIsKeepAliveMeasurementEnabledHandler")]
			get {
				const string __id = "isKeepAliveMeasurementEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_isSecureTransmissionEnabled;
#pragma warning disable 0169
		static Delegate GetIsSecureTransmissionEnabledHandler ()
		{
			if (cb_isSecureTransmissionEnabled == null)
				cb_isSecureTransmissionEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSecureTransmissionEnabled);
			return cb_isSecureTransmissionEnabled;
		}

		/// <summary>
		/// Java-to-managed entry point for isSecureTransmissionEnabled, reaching any managed
		/// override of the property.
		/// </summary>
		static bool n_IsSecureTransmissionEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSecureTransmissionEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same ()Z shape; the value comes from the Java object, or from an override when Java
		/// calls back into a managed subclass.
		/// </summary>
		public virtual unsafe bool IsSecureTransmissionEnabled {
			[Register ("isSecureTransmissionEnabled", "()Z", "GetIsSecureTransmissionEnabledHandler")]
			get {
				const string __id = "isSecureTransmissionEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_isVceEnabled;
#pragma warning disable 0169
		static Delegate GetIsVceEnabledHandler ()
		{
			if (cb_isVceEnabled == null)
				cb_isVceEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsVceEnabled);
			return cb_isVceEnabled;
		}

		/// <summary>
		/// Java-to-managed entry point for isVceEnabled.
		/// </summary>
		static bool n_IsVceEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsVceEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// No arguments are passed, so null is given in place of an argument array.
		/// </summary>
		public virtual unsafe bool IsVceEnabled {
			[Register ("isVceEnabled", "()Z", "GetIsVceEnabledHandler")]
			get {
				const string __id = "isVceEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_getPersistentLabels;
#pragma warning disable 0169
		static Delegate GetGetPersistentLabelsHandler ()
		{
			if (cb_getPersistentLabels == null)
				cb_getPersistentLabels = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPersistentLabels);
			return cb_getPersistentLabels;
		}

		/// <summary>
		/// ToLocalJniHandle turns the dictionary returned by the override into a new local
		/// reference, which becomes the result the Java caller receives.
		/// </summary>
		static IntPtr n_GetPersistentLabels (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.PersistentLabels);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java map from getPersistentLabels as a string-to-string dictionary.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> PersistentLabels {
			[Register ("getPersistentLabels", "()Ljava/util/Map;", "GetGetPersistentLabelsHandler")]
			get {
				const string __id = "getPersistentLabels.()Ljava/util/Map;";
				// Object results arrive as a JniObjectReference holding a local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the returned dictionary the owner of that local
				// reference, so it is not deleted here.
				return Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getStartLabels;
#pragma warning disable 0169
		static Delegate GetGetStartLabelsHandler ()
		{
			if (cb_getStartLabels == null)
				cb_getStartLabels = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStartLabels);
			return cb_getStartLabels;
		}

		/// <summary>
		/// Same conversion as n_GetPersistentLabels, applied to the start label map.
		/// </summary>
		static IntPtr n_GetStartLabels (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.StartLabels);
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound like PersistentLabels but calls getStartLabels on the Java side.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> StartLabels {
			[Register ("getStartLabels", "()Ljava/util/Map;", "GetGetStartLabelsHandler")]
			get {
				const string __id = "getStartLabels.()Ljava/util/Map;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_addPersistentLabels_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetAddPersistentLabels_Ljava_util_Map_Handler ()
		{
			if (cb_addPersistentLabels_Ljava_util_Map_ == null)
				cb_addPersistentLabels_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddPersistentLabels_Ljava_util_Map_);
			return cb_addPersistentLabels_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed entry point for addPersistentLabels.
		/// </summary>
		static void n_AddPersistentLabels_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming Java map is wrapped with DoNotTransfer because native_p0 still belongs
			// to the JNI caller.
			global::System.Collections.Generic.IDictionary<string, string> p0 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddPersistentLabels (p0);
		}
#pragma warning restore 0169

		[Register ("addPersistentLabels", "(Ljava/util/Map;)V", "GetAddPersistentLabels_Ljava_util_Map_Handler")]
		public virtual unsafe void AddPersistentLabels (global::System.Collections.Generic.IDictionary<string, string>? p0)
		{
			// Converts the dictionary to a Java map reference before the call; the finally block
			// deletes this local reference whether or not the Java call throws.
			IntPtr native_p0 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				// stackalloc keeps the argument array on the stack for this one call; its length
				// matches the single parameter in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "addPersistentLabels.(Ljava/util/Map;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// GC.KeepAlive keeps p0 reachable until after the Java call, so it cannot be
				// collected while the converted reference is in use.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_containsPersistentLabel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetContainsPersistentLabel_Ljava_lang_String_Handler ()
		{
			if (cb_containsPersistentLabel_Ljava_lang_String_ == null)
				cb_containsPersistentLabel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ContainsPersistentLabel_Ljava_lang_String_);
			return cb_containsPersistentLabel_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point for containsPersistentLabel.
		/// </summary>
		static bool n_ContainsPersistentLabel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString with DoNotTransfer builds a managed string from the Java one and leaves
			// the caller's reference alone.
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.ContainsPersistentLabel (p0);
		}
#pragma warning restore 0169

		[Register ("containsPersistentLabel", "(Ljava/lang/String;)Z", "GetContainsPersistentLabel_Ljava_lang_String_Handler")]
		public virtual unsafe bool ContainsPersistentLabel (string? p0)
		{
			// NewString creates a Java string local reference from p0; it is deleted in finally,
			// so each call releases the reference it created.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "containsPersistentLabel.(Ljava/lang/String;)Z";
				// Returning from inside try still runs the finally block before the result reaches
				// the caller.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_containsStartLabel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetContainsStartLabel_Ljava_lang_String_Handler ()
		{
			if (cb_containsStartLabel_Ljava_lang_String_ == null)
				cb_containsStartLabel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ContainsStartLabel_Ljava_lang_String_);
			return cb_containsStartLabel_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point for containsStartLabel.
		/// </summary>
		static bool n_ContainsStartLabel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.ContainsStartLabel (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern as ContainsPersistentLabel, but it calls containsStartLabel.
		/// </summary>
		[Register ("containsStartLabel", "(Ljava/lang/String;)Z", "GetContainsStartLabel_Ljava_lang_String_Handler")]
		public virtual unsafe bool ContainsStartLabel (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "containsStartLabel.(Ljava/lang/String;)Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getPersistentLabel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPersistentLabel_Ljava_lang_String_Handler ()
		{
			if (cb_getPersistentLabel_Ljava_lang_String_ == null)
				cb_getPersistentLabel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPersistentLabel_Ljava_lang_String_);
			return cb_getPersistentLabel_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point for getPersistentLabel.
		/// </summary>
		static IntPtr n_GetPersistentLabel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java string local reference, which becomes
			// the return value of the Java call.
			return JNIEnv.NewString (__this.GetPersistentLabel (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Looks up one persistent label by the string p0 and returns the Java result as a managed
		/// string.
		/// </summary>
		[Register ("getPersistentLabel", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetPersistentLabel_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.String? GetPersistentLabel (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "getPersistentLabel.(Ljava/lang/String;)Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned reference to GetString, which converts the
				// string and releases the reference in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_removeAllPersistentLabels;
#pragma warning disable 0169
		static Delegate GetRemoveAllPersistentLabelsHandler ()
		{
			if (cb_removeAllPersistentLabels == null)
				cb_removeAllPersistentLabels = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllPersistentLabels);
			return cb_removeAllPersistentLabels;
		}

		/// <summary>
		/// Java-to-managed entry point for removeAllPersistentLabels, which takes no arguments.
		/// </summary>
		static void n_RemoveAllPersistentLabels (IntPtr jnienv, IntPtr native__this)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveAllPersistentLabels ();
		}
#pragma warning restore 0169

		/// <summary>
		/// No arguments, so there is no reference to create or delete and null is passed for the
		/// argument array.
		/// </summary>
		[Register ("removeAllPersistentLabels", "()V", "GetRemoveAllPersistentLabelsHandler")]
		public virtual unsafe void RemoveAllPersistentLabels ()
		{
			const string __id = "removeAllPersistentLabels.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_removePersistentLabel_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemovePersistentLabel_Ljava_lang_String_Handler ()
		{
			if (cb_removePersistentLabel_Ljava_lang_String_ == null)
				cb_removePersistentLabel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemovePersistentLabel_Ljava_lang_String_);
			return cb_removePersistentLabel_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point for removePersistentLabel.
		/// </summary>
		static void n_RemovePersistentLabel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemovePersistentLabel (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes one string to removePersistentLabel, using the same create-then-delete handling
		/// as ContainsPersistentLabel.
		/// </summary>
		[Register ("removePersistentLabel", "(Ljava/lang/String;)V", "GetRemovePersistentLabel_Ljava_lang_String_Handler")]
		public virtual unsafe void RemovePersistentLabel (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				const string __id = "removePersistentLabel.(Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setPersistentLabel_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPersistentLabel_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setPersistentLabel_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setPersistentLabel_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPersistentLabel_Ljava_lang_String_Ljava_lang_String_);
			return cb_setPersistentLabel_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point for setPersistentLabel; both strings are borrowed without
		/// ownership.
		/// </summary>
		static void n_SetPersistentLabel_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::JalvoLio.ClientConfiguration __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetPersistentLabel (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends two strings to setPersistentLabel.
		/// </summary>
		[Register ("setPersistentLabel", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetPersistentLabel_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetPersistentLabel (string? p0, string? p1)
		{
			// Both Java strings are created before the try block and deleted together in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// p0 fills slot 0 and p1 fills slot 1, matching the parameter order in the
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				const string __id = "setPersistentLabel.(Ljava/lang/String;Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Static table that resolves and caches Java method and field ids for this class from the
		/// id strings above; every member of ClientConfiguration routes its calls through it.
		/// Static initializers run before any static member is first used, so declaring it last
		/// does not break class_ref or the getters.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/ClientConfiguration", typeof (ClientConfiguration));

		/// <summary>
		/// Binds the nested Java Builder class. JavaTypeParameters records that it is generic in
		/// Java over T and P, but the managed type is not generic, so builder methods return
		/// Java.Lang.Object and callers must cast the result.
		/// </summary>
		[global::Android.Runtime.Register ("com/jalvolio/ClientConfiguration$Builder", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.jalvolio.ClientConfiguration.Builder", "P extends com.jalvolio.ClientConfiguration"})]
		public abstract class ClientConfigurationBuilder : global::Java.Lang.Object {
			// Connector cache for setClientId.
			static Delegate cb_setClientId_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetClientId_Ljava_lang_String_Handler ()
			{
				if (cb_setClientId_Ljava_lang_String_ == null)
					cb_setClientId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetClientId_Ljava_lang_String_);
				return cb_setClientId_Ljava_lang_String_;
			}

			// Java-to-managed entry point for setClientId, reaching a managed subclass's override.
			static void n_SetClientId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetClientId (p0);
			}
#pragma warning restore 0169

			// Protected and virtual with a connector, so a managed subclass can replace how the
			// client id is set, and Java calls to setClientId reach that override.
			[Register ("setClientId", "(Ljava/lang/String;)V", "GetSetClientId_Ljava_lang_String_Handler")]
			protected virtual unsafe void SetClientId (string? p0)
			{
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					const string __id = "setClientId.(Ljava/lang/String;)V";
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Reads and writes the Java instance field clientId directly through
			// _members.InstanceFields, without calling any Java method; the id joins the field
			// name to its type signature.
			[Register ("clientId")]
			protected unsafe global::System.String? ClientId {
				get {
					const string __id = "clientId.Ljava/lang/String;";
					var __rm = _members.InstanceFields.GetObjectValue (__id, this);
					// The field value comes back as a local reference that GetString takes over
					// and releases.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				// The new Java string exists only for the SetValue call; once the field refers to
				// it inside Java, the local reference is deleted.
				set {
					const string __id = "clientId.Ljava/lang/String;";
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Boolean fields pass the value straight through, so there is no reference to create
			// or delete.
			[Register ("httpRedirectCaching")]
			protected unsafe bool HttpRedirectCaching {
				get {
					const string __id = "httpRedirectCaching.Z";
					return _members.InstanceFields.GetBooleanValue (__id, this);
				}
				set {
					const string __id = "httpRedirectCaching.Z";
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			// Direct access to the Java keepAliveMeasurement field, handled the same way as
			// HttpRedirectCaching.
			[Register ("keepAliveMeasurement")]
			protected unsafe bool KeepAliveMeasurement {
				get {
					const string __id = "keepAliveMeasurement.Z";
					return _members.InstanceFields.GetBooleanValue (__id, this);
				}
				set {
					const string __id = "keepAliveMeasurement.Z";
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			// Uses the non-generic IDictionary, unlike PersistentLabelsNative, so keys and values
			// are not typed as strings on this path.
			[Register ("persistentLabels")]
			protected unsafe global::System.Collections.IDictionary? PersistentLabels {
				get {
					const string __id = "persistentLabels.Ljava/util/Map;";
					var __rm = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "persistentLabels.Ljava/util/Map;";
					// The map reference exists only for SetValue and is deleted in finally.
					IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Direct access to the Java secureTransmission boolean field.
			[Register ("secureTransmission")]
			protected unsafe bool SecureTransmission {
				get {
					const string __id = "secureTransmission.Z";
					return _members.InstanceFields.GetBooleanValue (__id, this);
				}
				set {
					const string __id = "secureTransmission.Z";
					_members.InstanceFields.SetValue (__id, this, value);
				}
			}

			// Direct access to the Java startLabels field, with the same untyped-dictionary
			// handling as PersistentLabels.
			[Register ("startLabels")]
			protected unsafe global::System.Collections.IDictionary? StartLabels {
				get {
					const string __id = "startLabels.Ljava/util/Map;";
					var __rm = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "startLabels.Ljava/util/Map;";
					IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			// JNI class handle for Builder, taken from the builder's own peer table, not the outer
			// one.
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Wraps an existing Java Builder, used when a Java-created instance is surfaced in
			// managed code.
			protected ClientConfigurationBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Creates a new Java Builder through its no-argument constructor.
			[Register (".ctor", "()V", "")]
			protected unsafe ClientConfigurationBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";

				// When Java constructs the object and activates this managed peer, Handle is
				// already set, so the constructor returns early instead of creating a second Java
				// instance.
				if (Handle != IntPtr.Zero)
					return;

				// Passing GetType() means a managed subclass gets an instance of its own Java
				// class instead of a plain Builder.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// SetHandle takes ownership of the new local reference before FinishCreateInstance
				// completes construction on the Java side.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Connector cache for vce, the only builder setter in this file with a connector.
			static Delegate cb_vce_Z;
#pragma warning disable 0169
			static Delegate GetVce_ZHandler ()
			{
				if (cb_vce_Z == null)
					cb_vce_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_Vce_Z);
				return cb_vce_Z;
			}

			static IntPtr n_Vce_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder __this = global::Java.Lang.Object.GetObject<global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The returned builder is converted to a local reference for the Java caller.
				return JNIEnv.ToLocalJniHandle (__this.Vce (p0));
			}
#pragma warning restore 0169

			// Unlike the other builder setters, vce is virtual with a connector, so managed
			// subclasses can override it.
			[Register ("vce", "(Z)Lcom/jalvolio/ClientConfiguration$Builder;", "GetVce_ZHandler")]
			public virtual unsafe global::Java.Lang.Object? Vce (bool p0)
			{
				const string __id = "vce.(Z)Lcom/jalvolio/ClientConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject wraps the returned Java builder and takes ownership of its local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// The empty connector and the non-virtual call mean this always runs Builder's own
			// httpRedirectCaching(boolean), even if a subclass overrides it. It cannot be
			// overridden from managed code, and the Native suffix keeps it apart from the
			// HttpRedirectCaching field property.
			[Register ("httpRedirectCaching", "(Z)Lcom/jalvolio/ClientConfiguration$Builder;", "")]
			public unsafe global::Java.Lang.Object? HttpRedirectCachingEnabledNative (bool p0)
			{
				const string __id = "httpRedirectCaching.(Z)Lcom/jalvolio/ClientConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Non-virtual call to Builder's keepAliveMeasurement(boolean), distinct from the
			// KeepAliveMeasurement field property.
			[Register ("keepAliveMeasurement", "(Z)Lcom/jalvolio/ClientConfiguration$Builder;", "")]
			public unsafe global::Java.Lang.Object? KeepAliveMeasurementNative (bool p0)
			{
				const string __id = "keepAliveMeasurement.(Z)Lcom/jalvolio/ClientConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Non-virtual call to persistentLabels(Map), converting the typed dictionary to a Java
			// map for the duration of the call.
			[Register ("persistentLabels", "(Ljava/util/Map;)Lcom/jalvolio/ClientConfiguration$Builder;", "")]
			public unsafe global::Java.Lang.Object? PersistentLabelsNative (global::System.Collections.Generic.IDictionary<string, string>? p0)
			{
				const string __id = "persistentLabels.(Ljava/util/Map;)Lcom/jalvolio/ClientConfiguration$Builder;";
				IntPtr native_p0 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					// Keeps p0 reachable until after the Java call has used its converted
					// reference.
					GC.KeepAlive (p0);
				}
			}

			// Non-virtual call to Builder's secureTransmission(boolean).
			[Register ("secureTransmission", "(Z)Lcom/jalvolio/ClientConfiguration$Builder;", "")]
			public unsafe global::Java.Lang.Object? SecureTransmissionNative (bool p0)
			{
				const string __id = "secureTransmission.(Z)Lcom/jalvolio/ClientConfiguration$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Non-virtual call to startLabels(Map), handled like PersistentLabelsNative.
			[Register ("startLabels", "(Ljava/util/Map;)Lcom/jalvolio/ClientConfiguration$Builder;", "")]
			public unsafe global::Java.Lang.Object? StartLabelsNative (global::System.Collections.Generic.IDictionary<string, string>? p0)
			{
				const string __id = "startLabels.(Ljava/util/Map;)Lcom/jalvolio/ClientConfiguration$Builder;";
				IntPtr native_p0 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}

			// Creates a new Java Builder from an existing one through the Java Builder(Builder)
			// constructor.
			[Register (".ctor", "(Lcom/jalvolio/ClientConfiguration$Builder;)V", "")]
			protected unsafe ClientConfigurationBuilder (global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "(Lcom/jalvolio/ClientConfiguration$Builder;)V";

				// Same early return as the no-argument constructor, for peers activated from Java.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null p0 is sent as a null reference; otherwise its Handle is read through
					// the Java.Lang.Object base.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps p0 alive until the Java constructor has finished with its handle.
					GC.KeepAlive (p0);
				}
			}

			// Peer table for Builder, separate from the outer class's table and keyed by the
			// nested Java class name.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/ClientConfiguration$Builder", typeof (ClientConfigurationBuilder));
		}

		/// <summary>
		/// Concrete subclass used when a Java Builder instance has to be wrapped in managed code,
		/// since ClientConfigurationBuilder is abstract and cannot be instantiated directly.
		/// </summary>
		[global::Android.Runtime.Register ("com/jalvolio/ClientConfiguration$Builder", DoNotGenerateAcw=true)]
		internal class ClientConfigurationBuilderInvoker : ClientConfigurationBuilder {
			public ClientConfigurationBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Registered against the invoker type itself, so ThresholdType reports the invoker,
			/// not the abstract builder.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/ClientConfiguration$Builder", typeof (ClientConfigurationBuilderInvoker));
		}
	}
}
