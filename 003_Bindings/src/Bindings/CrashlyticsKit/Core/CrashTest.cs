/*
 * Lets managed code call the Java CrashTest methods through JNI, and lets Java reach managed
 * overrides of those methods. Each Java method has four parts: a cached method ID, a public
 * virtual wrapper that calls into Java, a static delegate getter named in the wrapper's Register
 * attribute, and an n_ callback. The callback resolves the managed peer and invokes the virtual
 * wrapper. Each wrapper dispatches virtually when the object is exactly CrashTest, and otherwise
 * calls the Java implementation on ThresholdClass non-virtually. The class reference and every
 * method ID are kept in static fields shared by all instances.
 */
namespace Bindings.CrashlyticsKit.Core {

	/// <summary>
	/// <para>Causes Crashlytics to do various things. Useful for testing.</para><para>Example use:
	/// new CrashTest().stackOverflow(); </para>
	/// </summary>
	/// <java-name>
	/// com/crashlytics/android/core/CrashTest
	/// </java-name>
	[global::Android.Runtime.Register ("com/crashlytics/android/core/CrashTest", DoNotGenerateAcw=true)]
	public class CrashTest
		: global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class reference; FindClass receives it by ref and stores the looked-up
		/// class there.
		/// </summary>
		internal static new global::System.IntPtr java_class_handle;
		internal static new global::System.IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/crashlytics/android/core/CrashTest", ref java_class_handle);
			}
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CrashTest); }
		}
        
		/// <summary>
		/// Wraps an existing Java reference. The transfer value tells the base class whether it
		/// takes ownership of that reference or leaves it to the caller.
		/// </summary>
		protected CrashTest (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public CrashTest ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means a Java instance exists for this object, so no second one
			// is created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// For a managed subclass, the instance is created from the subclass type with the
			// "()V" signature. The Java object then belongs to the subclass's Java peer class, so
			// its overrides can reach managed code.
			if (GetType () != typeof (CrashTest)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			if (id_ctor == global::System.IntPtr.Zero)
				id_ctor = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// StartCreateInstance allocates the Java object and its local reference is passed to
			// SetHandle. FinishCreateInstance then runs the no-argument constructor on that
			// handle, which is why this order is required.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
		private static global::System.IntPtr id_ctor;

		/// <summary>
		/// Delegate for the Java-to-managed callback; it is built on the first request and reused
		/// afterwards.
		/// </summary>
		private static global::System.Delegate cb_crashAsyncTask_J;
#pragma warning disable 0169
		/// <summary>
		/// The third argument of the Register attribute on CrashAsyncTask names this getter, which
		/// supplies the callback delegate for crashAsyncTask.
		/// </summary>
		private static global::System.Delegate GetCrashAsyncTask_JHandler ()
		{
			if (cb_crashAsyncTask_J == null)
				cb_crashAsyncTask_J = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, long>) n_CrashAsyncTask_J);
			return cb_crashAsyncTask_J;
		}

		/// <summary>
		/// Entry point when Java calls crashAsyncTask. GetObject with DoNotTransfer finds the
		/// managed peer without taking ownership of native__this, and the virtual call runs any
		/// managed override.
		/// </summary>
		private static void n_CrashAsyncTask_J (global::System.IntPtr jnienv, global::System.IntPtr native__this, long p0)
		{
			global::Bindings.CrashlyticsKit.Core.CrashTest __this = global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.CrashTest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.CrashAsyncTask (p0);
		}
#pragma warning restore 0169

		/// <java-name>
		/// crashAsyncTask
		/// </java-name>
		[global::Android.Runtime.Register ("crashAsyncTask", "(J)V", "GetCrashAsyncTask_JHandler")]
		public virtual unsafe void CrashAsyncTask (long p0)
		{
			// The method ID is resolved against class_ref once and cached in the static field.
			if (id_crashAsyncTask_J == global::System.IntPtr.Zero)
				id_crashAsyncTask_J = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "crashAsyncTask", "(J)V");
			// One stack-allocated JValue carries the long argument; it lives only for the duration
			// of this call.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (p0);
			// The runtime type equals ThresholdType only for a plain CrashTest, where normal
			// virtual dispatch is used. For a subclass, the non-virtual call reaches the Java
			// implementation directly, so a managed override that calls base does not loop back
			// into itself. That path resolves its method ID on every call.
			if (GetType () == ThresholdType)
				global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_crashAsyncTask_J, __args);
			else
				global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "crashAsyncTask", "(J)V"), __args);
		}
		private static global::System.IntPtr id_crashAsyncTask_J;

		private static global::System.Delegate cb_indexOutOfBounds;
#pragma warning disable 0169
		private static global::System.Delegate GetIndexOutOfBoundsHandler ()
		{
			if (cb_indexOutOfBounds == null)
				cb_indexOutOfBounds = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr>) n_IndexOutOfBounds);
			return cb_indexOutOfBounds;
		}

		/// <summary>
		/// Entry point when Java calls indexOutOfBounds; it resolves the managed peer and calls the
		/// virtual wrapper.
		/// </summary>
		private static void n_IndexOutOfBounds (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Bindings.CrashlyticsKit.Core.CrashTest __this = global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.CrashTest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.IndexOutOfBounds ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// indexOutOfBounds
		/// </java-name>
		[global::Android.Runtime.Register ("indexOutOfBounds", "()V", "GetIndexOutOfBoundsHandler")]
		public virtual void IndexOutOfBounds ()
		{
			if (id_indexOutOfBounds == global::System.IntPtr.Zero)
				id_indexOutOfBounds = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "indexOutOfBounds", "()V");
			// Same dispatch rule as CrashAsyncTask: virtual for an exact CrashTest, non-virtual on
			// ThresholdClass for a subclass.
			if (GetType () == ThresholdType)
				global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_indexOutOfBounds);
			else
				global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "indexOutOfBounds", "()V"));
		}
		private static global::System.IntPtr id_indexOutOfBounds;

		private static global::System.Delegate cb_stackOverflow;
#pragma warning disable 0169
		/// <summary>
		/// Unlike the other callbacks, this delegate is a Func returning int, matching the "()I"
		/// signature of stackOverflow.
		/// </summary>
		private static global::System.Delegate GetStackOverflowHandler ()
		{
			if (cb_stackOverflow == null)
				cb_stackOverflow = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, int>) n_StackOverflow);
			return cb_stackOverflow;
		}

		/// <summary>
		/// Passes the int returned by the managed method back to the Java caller.
		/// </summary>
		private static int n_StackOverflow (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Bindings.CrashlyticsKit.Core.CrashTest __this = global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.CrashTest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.StackOverflow ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// stackOverflow
		/// </java-name>
		[global::Android.Runtime.Register ("stackOverflow", "()I", "GetStackOverflowHandler")]
		public virtual int StackOverflow ()
		{
			if (id_stackOverflow == global::System.IntPtr.Zero)
				id_stackOverflow = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "stackOverflow", "()I");
			// The int result of the Java call is returned unchanged to the managed caller.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JNIEnv.CallIntMethod (Handle, id_stackOverflow);
			else
				return global::Android.Runtime.JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "stackOverflow", "()I"));
		}
		private static global::System.IntPtr id_stackOverflow;

		private static global::System.Delegate cb_throwFiveChainedExceptions;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the callback delegate named by the Register attribute on
		/// ThrowFiveChainedExceptions.
		/// </summary>
		private static global::System.Delegate GetThrowFiveChainedExceptionsHandler ()
		{
			if (cb_throwFiveChainedExceptions == null)
				cb_throwFiveChainedExceptions = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr>) n_ThrowFiveChainedExceptions);
			return cb_throwFiveChainedExceptions;
		}

		/// <summary>
		/// Java-to-managed entry for throwFiveChainedExceptions; it resolves the peer without
		/// taking ownership of the reference.
		/// </summary>
		private static void n_ThrowFiveChainedExceptions (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Bindings.CrashlyticsKit.Core.CrashTest __this = global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.CrashTest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ThrowFiveChainedExceptions ();
		}
#pragma warning restore 0169

		/// <java-name>
		/// throwFiveChainedExceptions
		/// </java-name>
		[global::Android.Runtime.Register ("throwFiveChainedExceptions", "()V", "GetThrowFiveChainedExceptionsHandler")]
		public virtual void ThrowFiveChainedExceptions ()
		{
			if (id_throwFiveChainedExceptions == global::System.IntPtr.Zero)
				id_throwFiveChainedExceptions = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "throwFiveChainedExceptions", "()V");
			// Virtual call for an exact CrashTest, non-virtual call on ThresholdClass for a
			// subclass.
			if (GetType () == ThresholdType)
				global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_throwFiveChainedExceptions);
			else
				global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "throwFiveChainedExceptions", "()V"));
		}
		private static global::System.IntPtr id_throwFiveChainedExceptions;

		private static global::System.Delegate cb_throwRuntimeException_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback delegate for throwRuntimeException; its third IntPtr parameter
		/// carries the Java string reference.
		/// </summary>
		private static global::System.Delegate GetThrowRuntimeException_Ljava_lang_String_Handler ()
		{
			if (cb_throwRuntimeException_Ljava_lang_String_ == null)
				cb_throwRuntimeException_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_ThrowRuntimeException_Ljava_lang_String_);
			return cb_throwRuntimeException_Ljava_lang_String_;
		}

		private static void n_ThrowRuntimeException_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::Bindings.CrashlyticsKit.Core.CrashTest __this = global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.CrashTest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument to a managed string. DoNotTransfer leaves the
			// reference owned by the Java caller.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ThrowRuntimeException (p0);
		}
#pragma warning restore 0169

		/// <java-name>
		/// throwRuntimeException
		/// </java-name>
		[global::Android.Runtime.Register ("throwRuntimeException", "(Ljava/lang/String;)V", "GetThrowRuntimeException_Ljava_lang_String_Handler")]
		public virtual unsafe void ThrowRuntimeException (string p0)
		{
			if (id_throwRuntimeException_Ljava_lang_String_ == global::System.IntPtr.Zero)
				id_throwRuntimeException_Ljava_lang_String_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "throwRuntimeException", "(Ljava/lang/String;)V");
			// Creates a Java string from p0 as a local reference, which this method owns and must
			// release.
			global::System.IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			// The try block makes sure the local string reference is released even if the Java
			// call raises an exception.
			try {
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new global::Android.Runtime.JValue (native_p0);
				if (GetType () == ThresholdType)
					global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_throwRuntimeException_Ljava_lang_String_, __args);
				else
					global::Android.Runtime.JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "throwRuntimeException", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the local reference created by NewString so repeated calls do not
				// accumulate local references in the JNI frame.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		private static global::System.IntPtr id_throwRuntimeException_Ljava_lang_String_;
	}
}
