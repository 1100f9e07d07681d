/*
 * Wraps the Java class SimpleSwipeFractionListener so .NET code can create it, call its two
 * fraction callbacks and subclass it. Calls made from .NET go through JNI to the Java methods. The
 * static n_ entry points send Java's calls back to the managed object, so an override of
 * BeginMenuSwipeFraction or EndMenuSwipeFraction in a .NET subclass receives them. The class
 * reference, constructor ID and method IDs are looked up lazily and cached in static fields that
 * all instances share.
 */
using System;
using Android.Runtime;

#nullable enable

namespace Com.Teldazo.Smrv.Listener {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeFractionListener']"
	[global::Android.Runtime.Register ("com/teldazo/smrv/listener/SimpleSwipeFractionListener", DoNotGenerateAcw=true)]
	public partial class SimpleSwipeFractionListener : global::Java.Lang.Object, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener {

		/// <summary>
		/// Passed by ref to FindClass, which fills it on first access and returns the cached value
		/// afterwards.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/teldazo/smrv/listener/SimpleSwipeFractionListener", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleSwipeFractionListener); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; transfer says whether this peer takes
		/// ownership of javaReference.
		/// </summary>
		protected SimpleSwipeFractionListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeFractionListener']/constructor[@name='SimpleSwipeFractionListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SimpleSwipeFractionListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a .NET subclass, the instance is built from the subclass's own Java class,
				// so Java calls reach the managed overrides. The exact type instead uses the
				// statically cached no-argument constructor ID against class_ref.
				if (GetType () != typeof (SimpleSwipeFractionListener)) {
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

		static Delegate cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate on the first call and caches it for every later call.
		/// </summary>
		static Delegate GetBeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler ()
		{
			if (cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == null)
				cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_BeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F);
			return cb_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		}

		static void n_BeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			// Java-to-.NET entry point: it resolves both peers without taking ownership and calls
			// the virtual method, so a managed override runs. The float p1 passes through
			// unchanged.
			global::Com.Teldazo.Smrv.Listener.SimpleSwipeFractionListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.SimpleSwipeFractionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeginMenuSwipeFraction (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeFractionListener']/method[@name='beginMenuSwipeFraction' and count(parameter)=2 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout'] and parameter[2][@type='float']]"
		[Register ("beginMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V", "GetBeginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler")]
		public virtual unsafe void BeginMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			// The method ID is resolved once against this class and shared by all instances.
			if (id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == IntPtr.Zero)
				id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNIEnv.GetMethodID (class_ref, "beginMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// For an object of exactly this class, a normal virtual Java call is made. For a
			// subclass, a nonvirtual call targets this class's own Java implementation, so an
			// override that calls base does not loop back through Java dispatch into itself; that
			// branch looks up its method ID on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_beginMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beginMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V"), __args);
			// Keeps p0's managed peer alive until the JNI call has finished using its handle.
			GC.KeepAlive (p0);
		}

		static Delegate cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
#pragma warning disable 0169
		static Delegate GetEndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler ()
		{
			// Lazy, cached delegate for the endMenuSwipeFraction entry point.
			if (cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == null)
				cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_EndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F);
			return cb_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		}

		static void n_EndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			// Entry point for endMenuSwipeFraction, with the same peer lookup and virtual dispatch
			// as the begin variant.
			global::Com.Teldazo.Smrv.Listener.SimpleSwipeFractionListener __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.SimpleSwipeFractionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Teldazo.Smrv.SwipeMenuLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.EndMenuSwipeFraction (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.listener']/class[@name='SimpleSwipeFractionListener']/method[@name='endMenuSwipeFraction' and count(parameter)=2 and parameter[1][@type='com.teldazo.smrv.SwipeMenuLayout'] and parameter[2][@type='float']]"
		[Register ("endMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V", "GetEndMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_FHandler")]
		public virtual unsafe void EndMenuSwipeFraction (global::Com.Teldazo.Smrv.SwipeMenuLayout p0, float p1)
		{
			if (id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F == IntPtr.Zero)
				id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F = JNIEnv.GetMethodID (class_ref, "endMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Same virtual-versus-nonvirtual choice as BeginMenuSwipeFraction, with the same
			// reason.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_endMenuSwipeFraction_Lcom_teldazo_smrv_SwipeMenuLayout_F, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "endMenuSwipeFraction", "(Lcom/teldazo/smrv/SwipeMenuLayout;F)V"), __args);
			GC.KeepAlive (p0);
		}

	}
}
