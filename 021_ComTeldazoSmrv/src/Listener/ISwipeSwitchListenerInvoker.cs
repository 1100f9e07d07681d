/*
 * Connects the Java SwipeSwitchListener interface to .NET in both directions, with four callbacks
 * that each receive a SwipeMenuLayout. The invoker wraps a Java object that implements the
 * interface, so .NET code can call its four methods through JNI. Its static n_ methods are the
 * entry points that Java calls: each one looks up the managed listener for the raw handles and
 * forwards the call to it. The implementor works the other way: it creates a Java-side object
 * whose four methods each raise an optional .NET EventHandler, passing a stored sender and an
 * EventArgs object that carries the layout.
 */
using System;
using Android.Runtime;

#nullable enable

namespace Com.Teldazo.Smrv.Listener {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']"
	[Register ("com/teldazo/smrv/listener/SwipeSwitchListener", DoNotGenerateAcw=true)]
	internal class ISwipeSwitchListenerInvoker : Java.Lang.Object, IJavaObject, IDisposable, ISwipeSwitchListener {

		/// <summary>
		/// Class reference looked up once for the type; Validate uses it to test whether a handle
		/// really implements the interface before a wrapper is built.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/teldazo/smrv/listener/SwipeSwitchListener");

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, which can be a concrete
		/// implementing class rather than the interface. This instance owns it and releases it in
		/// Dispose, and every method ID below is resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for handle; transfer decides whether ownership of the JNI
		/// reference passes to that peer.
		/// </summary>
		public static ISwipeSwitchListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ISwipeSwitchListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor initializer, before the base constructor. A handle whose
		/// object does not implement the interface therefore throws InvalidCastException, naming
		/// both classes, and no wrapper is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldazo.smrv.listener.SwipeSwitchListener"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference before base disposal. Zeroing the field makes a
		/// repeated Dispose skip the delete, so the same reference is not freed twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// After validation, turns the local class reference from GetObjectClass into a global one
		/// that lasts as long as the instance. The local is then deleted so it does not keep a slot
		/// in the local reference table.
		/// </summary>
		public ISwipeSwitchListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISwipeSwitchListenerInvoker); }
		}
	static Delegate cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='beginMenuClosed' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		static void n_BeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles belong to the Java caller, so the peers are looked up with
			// DoNotTransfer and nothing is released here; the ! operators only quiet nullability
			// checks.
			global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeginMenuClosed (p0);
		}

	/// <summary>
	/// Creates the wrapped delegate on the first call and returns the same cached instance on every
	/// later call.
	/// </summary>
	static Delegate GetBeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
	{
		if (cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
			cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BeginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_);
		return cb_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
	}

	/// <summary>
	/// Per-instance method ID cache, because it is resolved against this instance's class_ref; zero
	/// means it has not been looked up yet.
	/// </summary>
	IntPtr id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
		public unsafe void BeginMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// The method ID is looked up once against class_ref. The single argument is then
			// packed into a one-element JValue buffer on the stack, which lives only for this
			// call, and the Java method runs on the wrapped object.
			if (id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "beginMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_beginMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
		}
	static Delegate cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='beginMenuOpened' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		static void n_BeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Same forwarding as the beginMenuClosed entry point, but for beginMenuOpened.
			global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeginMenuOpened (p0);
		}

	static Delegate GetBeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
	{
		if (cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
			cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BeginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_);
		return cb_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
	}

	IntPtr id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
		public unsafe void BeginMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// Same lookup-then-call pattern as BeginMenuClosed, using the beginMenuOpened method
			// ID.
			if (id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "beginMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_beginMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
		}
	static Delegate cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='endMenuClosed' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		static void n_EndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Entry point for endMenuClosed, forwarding from Java to the managed listener.
			global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.EndMenuClosed (p0);
		}

	static Delegate GetEndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
	{
		if (cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
			cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EndMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_);
		return cb_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
	}

	IntPtr id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_;
		public unsafe void EndMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// Same lookup-then-call pattern, for endMenuClosed.
			if (id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "endMenuClosed", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_endMenuClosed_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
		}
	static Delegate cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/interface[@name='SwipeSwitchListener']/method[@name='endMenuOpened' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout']]"
		static void n_EndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Entry point for endMenuOpened, forwarding from Java to the managed listener.
			global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.EndMenuOpened (p0);
		}

	static Delegate GetEndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_Handler ()
	{
		if (cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == null)
			cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EndMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_);
		return cb_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
	}

	IntPtr id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_;
		public unsafe void EndMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// Same lookup-then-call pattern, for endMenuOpened.
			if (id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ == IntPtr.Zero)
				id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_ = JNIEnv.GetMethodID (class_ref, "endMenuOpened", "(Lcom/teldazo/smrv/SwipeMenuLayout;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_endMenuOpened_Lcom_teldazo_smrv_SwipeMenuLayout_, __args);
		}

	}

	/// <summary>
	/// Carries the layout given to beginMenuClosed to event handlers, which read it through P0; the
	/// value is fixed at construction.
	/// </summary>
	public class BeginMenuClosedEventArgs : EventArgs
	{
		public BeginMenuClosedEventArgs (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			this.p0 = p0;
		}

		global::Com.Teldazo.Smrv.SwipeMenuLayout p0;
		public global::Com.Teldazo.Smrv.SwipeMenuLayout P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Carries the layout given to beginMenuOpened to event handlers through P0.
	/// </summary>
	public class BeginMenuOpenedEventArgs : EventArgs
	{
		public BeginMenuOpenedEventArgs (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			this.p0 = p0;
		}

		global::Com.Teldazo.Smrv.SwipeMenuLayout p0;
		public global::Com.Teldazo.Smrv.SwipeMenuLayout P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Carries the layout given to endMenuClosed to event handlers through P0.
	/// </summary>
	public class EndMenuClosedEventArgs : EventArgs
	{
		public EndMenuClosedEventArgs (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			this.p0 = p0;
		}

		global::Com.Teldazo.Smrv.SwipeMenuLayout p0;
		public global::Com.Teldazo.Smrv.SwipeMenuLayout P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Carries the layout given to endMenuOpened to event handlers through P0.
	/// </summary>
	public class EndMenuOpenedEventArgs : EventArgs
	{
		public EndMenuOpenedEventArgs (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			this.p0 = p0;
		}

		global::Com.Teldazo.Smrv.SwipeMenuLayout p0;
		public global::Com.Teldazo.Smrv.SwipeMenuLayout P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Registered under its own Java name so Java code can hold it as a SwipeSwitchListener. Each
	/// callback forwards to the matching handler field, and a callback with no handler does
	/// nothing.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/teldazo/smrv/listener/SwipeSwitchListenerImplementor")]
	internal sealed class ISwipeSwitchListenerImplementor : global::Java.Lang.Object, IJavaObject, IDisposable, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener {

		/// <summary>
		/// Passed as the sender argument to every handler; it is set once, in the constructor.
		/// </summary>
		object sender;

		/// <summary>
		/// StartCreateInstance makes the Java object with its no-argument constructor, and the base
		/// class takes over that local reference. FinishCreateInstance then completes construction
		/// once the managed peer has a handle.
		/// </summary>
		public ISwipeSwitchListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/teldazo/smrv/listener/SwipeSwitchListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void BeginMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// The handler is copied into a local before the null check, so an unsubscribe on
			// another thread between the check and the call cannot turn it null.
			var __h = BeginMenuClosedHandler;
			if (__h != null)
				__h (sender, new global::Com.Teldazo.Smrv.Listener.BeginMenuClosedEventArgs (p0));
		}

		/// <summary>Handler representing the implementation of the underlying <c>beginMenuClosed</c> callback method.</summary>
		public EventHandler<global::Com.Teldazo.Smrv.Listener.BeginMenuClosedEventArgs>? BeginMenuClosedHandler;

		public void BeginMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// Same copy-then-check pattern, raising BeginMenuOpenedHandler.
			var __h = BeginMenuOpenedHandler;
			if (__h != null)
				__h (sender, new global::Com.Teldazo.Smrv.Listener.BeginMenuOpenedEventArgs (p0));
		}

		/// <summary>Handler representing the implementation of the underlying <c>beginMenuOpened</c> callback method.</summary>
		public EventHandler<global::Com.Teldazo.Smrv.Listener.BeginMenuOpenedEventArgs>? BeginMenuOpenedHandler;

		public void EndMenuClosed (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// Same copy-then-check pattern, raising EndMenuClosedHandler.
			var __h = EndMenuClosedHandler;
			if (__h != null)
				__h (sender, new global::Com.Teldazo.Smrv.Listener.EndMenuClosedEventArgs (p0));
		}

		/// <summary>Handler representing the implementation of the underlying <c>endMenuClosed</c> callback method.</summary>
		public EventHandler<global::Com.Teldazo.Smrv.Listener.EndMenuClosedEventArgs>? EndMenuClosedHandler;

		public void EndMenuOpened (global::Com.Teldazo.Smrv.SwipeMenuLayout p0)
		{
			// Same copy-then-check pattern, raising EndMenuOpenedHandler.
			var __h = EndMenuOpenedHandler;
			if (__h != null)
				__h (sender, new global::Com.Teldazo.Smrv.Listener.EndMenuOpenedEventArgs (p0));
		}

		/// <summary>Handler representing the implementation of the underlying <c>endMenuOpened</c> callback method.</summary>
		public EventHandler<global::Com.Teldazo.Smrv.Listener.EndMenuOpenedEventArgs>? EndMenuOpenedHandler;

		/// <summary>
		/// True only when all four handler fields are null; if even one is set, the result is
		/// false.
		/// </summary>
		internal static bool __IsEmpty (ISwipeSwitchListenerImplementor value)
		{
			return value.BeginMenuClosedHandler == null && value.BeginMenuOpenedHandler == null && value.EndMenuClosedHandler == null && value.EndMenuOpenedHandler == null;
		}
	}

}
