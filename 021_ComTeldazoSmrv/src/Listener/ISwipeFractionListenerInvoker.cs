/*
 * Connects a Java listener interface, which reports the begin and end of a swipe fraction on a
 * SwipeMenuLayout, with .NET code in both directions. ISwipeFractionListenerInvoker wraps a Java
 * object that already implements the interface, so managed calls are forwarded to it over JNI. Its
 * static n_ methods receive calls coming from Java and hand them to the managed object behind the
 * Java handle. ISwipeFractionListenerImplementor goes the other way: it is a Java-visible object
 * that turns each callback into a .NET event carrying the layout and the float.
 */
using System;
using Android.Runtime;

namespace Com.Teldazo.Smrv.Listener {

	[global::Android.Runtime.Register ("com/teldazo/smrv/listener/SwipeFractionListener", DoNotGenerateAcw=true)]
	internal class ISwipeFractionListenerInvoker : global::Java.Lang.Object, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object. It is created in the
		/// constructor and released in Dispose, and both method IDs are resolved against it.
		/// </summary>
		global::System.IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISwipeFractionListenerInvoker); }
		}

		public static global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the Java
		/// interface is rejected with InvalidCastException before the wrapper takes ownership of
		/// it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.teldazo.smrv.listener.SwipeFractionListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose call skips DeleteGlobalRef instead
			// of deleting the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISwipeFractionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is promoted to a global reference for the wrapper's lifetime, and the
			// local one is freed so it does not sit in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The delegate is built once and held in a static field, so the same instance stays
		/// reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
#pragma warning disable 0169
		static Delegate GetBeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler ()
		{
			if (cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == null)
				cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_BeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F);
			return cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		}

		/// <summary>
		/// Entry point for calls from Java. Both handles are wrapped with DoNotTransfer because
		/// Java still owns them, and the call is then dispatched to the managed implementation.
		/// </summary>
		static void n_BeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BeginMenuSwipeFraction (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved lazily on the first call and cached per wrapper instance, because class_ref can
		/// differ between instances.
		/// </summary>
		IntPtr id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		public unsafe void BeginMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			if (id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == IntPtr.Zero)
				id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNIEnv.GetMethodID (class_ref, "beginMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V");
			// The two arguments are packed in the same order as the JNI signature: the layout
			// object first, then the float.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F, __args);
		}

		static Delegate cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
#pragma warning disable 0169
		static Delegate GetEndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler ()
		{
			if (cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == null)
				cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_EndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F);
			return cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		}

		static void n_EndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.EndMenuSwipeFraction (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		public unsafe void EndMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			if (id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == IntPtr.Zero)
				id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNIEnv.GetMethodID (class_ref, "endMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F, __args);
		}

		/// <summary>
		/// Looked up once when the class is initialised; Validate uses it to check each incoming
		/// handle.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/teldazo/smrv/listener/SwipeFractionListener");
	}

	/// <summary>
	/// Holds the two callback arguments, passed through unchanged, for subscribers of the begin
	/// event.
	/// </summary>
	public class BeginMenuSwipeFractionEventArgs : global::System.EventArgs {

		readonly global::Com.Teldazo.Smrv.SwipeMenuLayout p0;

		public global::Com.Teldazo.Smrv.SwipeMenuLayout P0 {
			get { return p0; }
		}

		readonly float p1;

		public float P1 {
			get { return p1; }
		}

		public BeginMenuSwipeFractionEventArgs (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}

	public class EndMenuSwipeFractionEventArgs : global::System.EventArgs {

		readonly global::Com.Teldazo.Smrv.SwipeMenuLayout p0;

		public global::Com.Teldazo.Smrv.SwipeMenuLayout P0 {
			get { return p0; }
		}

		readonly float p1;

		public float P1 {
			get { return p1; }
		}

		public EndMenuSwipeFractionEventArgs (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}
	}

	/// <summary>
	/// The Java peer is created with the no-argument constructor. Each callback is raised as an
	/// event whose sender is the object given at construction, not the implementor itself.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/teldazo/smrv/listener/SwipeFractionListenerImplementor")]
	internal sealed class ISwipeFractionListenerImplementor : global::Java.Lang.Object, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener {
		object sender;

		public ISwipeFractionListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/teldazo/smrv/listener/SwipeFractionListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			// Completes the Java construction that StartCreateInstance began in the base call.
			// Only after this is the handle usable.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public global::System.EventHandler<global::Com.Teldazo.Smrv.Listener.BeginMenuSwipeFractionEventArgs> BeginMenuSwipeFractionHandler;
		public void BeginMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			// The handler is copied to a local first, so a handler removed between the null check
			// and the call cannot lead to a null invocation. When no handler is set, the callback
			// is silently dropped.
			var __h = BeginMenuSwipeFractionHandler;
			if (__h != null)
				__h (sender, new global::Com.Teldazo.Smrv.Listener.BeginMenuSwipeFractionEventArgs (p0, p1));
		}

		public global::System.EventHandler<global::Com.Teldazo.Smrv.Listener.EndMenuSwipeFractionEventArgs> EndMenuSwipeFractionHandler;
		public void EndMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			var __h = EndMenuSwipeFractionHandler;
			if (__h != null)
				__h (sender, new global::Com.Teldazo.Smrv.Listener.EndMenuSwipeFractionEventArgs (p0, p1));
		}

		/// <summary>
		/// Returns true only when both handler fields are null. For example, if the begin handler
		/// has been removed but the end handler is still set, it returns false.
		/// </summary>
		internal static bool __IsEmpty (global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor value)
		{
			return value.BeginMenuSwipeFractionHandler == null && value.EndMenuSwipeFractionHandler == null;
		}
	}

}
