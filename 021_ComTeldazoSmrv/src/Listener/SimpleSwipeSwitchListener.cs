/*
 * Exposes a Java swipe-switch listener class to .NET so that it can be created, called and
 * subclassed, with four callbacks for the start and end of a menu opening or closing. Calls go
 * both ways. Java invokes a static n_ method found through a Get…Handler connector, and that
 * method finds the managed object and calls its virtual method. The virtual method calls back into
 * Java, choosing virtual or non-virtual dispatch by comparing the runtime type with ThresholdType.
 * The class handle, the constructor ID, the method IDs and the callback delegates are static
 * caches, each filled on first use.
 */
using System;

using Android.Runtime;
using Com.Teldazo.Smrv;


namespace Com.Teldazo.Smrv.Listener
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeSwitchListener']"
	[global::Android.Runtime.Register("com/teldazo/smrv/listener/SimpleSwipeSwitchListener", DoNotGenerateAcw=true)]
	public class SimpleSwipeSwitchListener : global::Java.Lang.Object, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener
	{
		/// <summary>
		/// Backing slot for class_ref, filled by JNIEnv.FindClass the first time the class is
		/// needed and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		/// <summary>
		/// Every method ID lookup in this class goes through this cached class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/teldazo/smrv/listener/SimpleSwipeSwitchListener", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base object uses this pair to mark where the wrapped Java class ends and managed
		/// subclasses begin; each callback below tests GetType() against ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleSwipeSwitchListener); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the JNI reference or only borrows it.
		/// </summary>
		protected SimpleSwipeSwitchListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeSwitchListener']/constructor[@name='SimpleSwipeSwitchListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SimpleSwipeSwitchListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a non-zero Handle here means a Java peer is
			// already bound, and creating another would leave two Java objects for one managed
			// one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass the Java object is built from the subclass's own
				// registered Java type, so that Java calls reach its overrides rather than only
				// the base class.
				if (GetType () != typeof (SimpleSwipeSwitchListener)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only after SetHandle, so any callback made during
					// construction can already map the Java object back to this instance.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact-type path: look up the no-argument constructor ID once, then reuse it for
				// every later instance.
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
		/// The static field keeps the marshaling delegate reachable for as long as Java may call
		/// through it.
		/// </summary>
		static Delegate cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute of BeginMenuClosed; the runtime calls
		/// it when binding the Java method to managed code and gets the same delegate every time.
		/// </summary>
		static Delegate GetBeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
		{
			if (cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
				cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_);
			return cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
		}

		/// <summary>
		/// Java-to-.NET entry point: resolves native__this to its managed wrapper, wraps p0 without
		/// taking over its reference, then calls the virtual method so a subclass override runs.
		/// </summary>
		static void n_BeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SimpleSwipeSwitchListener __this = global::Java.Lang.Object.GetObject<SimpleSwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeginMenuClosed (p0);
		}
#pragma warning restore 0169

		static IntPtr id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeSwitchListener']/method[@name='beginMenuClosed' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("beginMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetBeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler")]
		public virtual unsafe void BeginMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0)
		{
			// Resolved against class_ref rather than the runtime class, so one cached ID serves
			// every instance.
			if (id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "beginMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			try {
				// One JValue slot on the stack holds the single object argument for the JNI call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// A plain SimpleSwipeSwitchListener gets an ordinary virtual call. A subclass that
				// overrides this method and calls base gets a non-virtual call to the Java
				// implementation instead, because a virtual call would land in the subclass's Java
				// peer, come back through n_BeginMenuClosed and recurse.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V"), __args);
			} finally {
				// Keeps p0 from being collected while its handle sits in __args during the Java
				// call.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for beginMenuOpened, filled on the first Java binding and held for the
		/// process lifetime.
		/// </summary>
		static Delegate cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
#pragma warning disable 0169
		static Delegate GetBeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
		{
			if (cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
				cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_);
			return cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
		}

		/// <summary>
		/// Same routing as the closed case: the Java object and its argument are wrapped without
		/// ownership, then dispatched virtually.
		/// </summary>
		static void n_BeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SimpleSwipeSwitchListener __this = global::Java.Lang.Object.GetObject<SimpleSwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeginMenuOpened (p0);
		}
#pragma warning restore 0169

		static IntPtr id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeSwitchListener']/method[@name='beginMenuOpened' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("beginMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetBeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler")]
		public virtual unsafe void BeginMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0)
		{
			// The ID is looked up lazily, so the first call pays for the JNI lookup and later
			// calls reuse it.
			if (id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "beginMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The non-virtual branch looks up its method ID on every call instead of caching
				// it, since ThresholdClass is the same class_ref handle.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V"), __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for endMenuClosed; it is created on demand by the connector below.
		/// </summary>
		static Delegate cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
#pragma warning disable 0169
		static Delegate GetEndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
		{
			if (cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
				cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_);
			return cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
		}

		/// <summary>
		/// Invoked from Java when the menu finishes closing; managed overrides of EndMenuClosed
		/// receive the call here.
		/// </summary>
		static void n_EndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SimpleSwipeSwitchListener __this = global::Java.Lang.Object.GetObject<SimpleSwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.EndMenuClosed (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Lazily filled JNI method ID for endMenuClosed, shared by all instances.
		/// </summary>
		static IntPtr id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeSwitchListener']/method[@name='endMenuClosed' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("endMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetEndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler")]
		public virtual unsafe void EndMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0)
		{
			if (id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "endMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The same exact-type test as the other callbacks decides between virtual dispatch
				// and a direct call into the Java base implementation.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V"), __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for the last of the four callbacks, endMenuOpened.
		/// </summary>
		static Delegate cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
#pragma warning disable 0169
		static Delegate GetEndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
		{
			if (cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
				cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_);
			return cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
		}

		/// <summary>
		/// Maps the Java receiver and the layout argument to managed objects and forwards to the
		/// virtual EndMenuOpened.
		/// </summary>
		static void n_EndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			SimpleSwipeSwitchListener __this = global::Java.Lang.Object.GetObject<SimpleSwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.EndMenuOpened (p0);
		}
#pragma warning restore 0169

		static IntPtr id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeSwitchListener']/method[@name='endMenuOpened' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		[Register ("endMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V", "GetEndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler")]
		public virtual unsafe void EndMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout? p0)
		{
			// The signature string must match the Java method exactly, or GetMethodID fails when
			// it is first called.
			if (id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "endMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// A managed override that calls base ends up here, and the non-virtual branch runs
				// the Java implementation without re-entering the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V"), __args);
			} finally {
				// Holds p0 until the Java call has returned, as in the other three callbacks.
				GC.KeepAlive (p0);
			}
		}

	}
}
