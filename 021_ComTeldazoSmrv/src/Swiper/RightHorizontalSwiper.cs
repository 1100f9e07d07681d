/*
 * Exposes a Java class to .NET as a subclass of Swiper and relays every call across JNI in both
 * directions. For a .NET-to-Java call, each public method looks up and caches a Java method ID on
 * first use, packs its arguments into a stack-allocated JValue array, and then invokes the Java
 * method. The call is virtual when the runtime type is exactly this class. Otherwise it is
 * non-virtual on ThresholdClass, so the Java body is reached. For a Java-to-.NET call, Java uses
 * the delegates built by the Get…Handler methods to reach the static n_ methods, which wrap the
 * raw handles and call the virtual .NET member. Method IDs and delegates live in static fields
 * shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Teldazo.Smrv.Swiper {
	/// <summary>
	/// DoNotGenerateAcw keeps the build from producing a Java callable wrapper for this type,
	/// because the named Java class is used as it is.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/teldazo/smrv/swiper/RightHorizontalSwiper", DoNotGenerateAcw=true)]
	public class RightHorizontalSwiper : global::Com.Teldazo.Smrv.Swiper.Swiper {
		/// <summary>
		/// Declared with new so this class caches its own Java class reference apart from the base
		/// Swiper's; it stays zero until class_ref is first read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref on the first lookup and
				// returns the cached value after that.
				return JNIEnv.FindClass ("com/teldazo/smrv/swiper/RightHorizontalSwiper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Supplies the Java class used for the non-virtual calls below when the instance is a .NET
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every method to choose between virtual and non-virtual
		/// dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (RightHorizontalSwiper); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the passed reference.
		/// </summary>
		protected RightHorizontalSwiper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Constructor method ID, resolved only the first time an instance of exactly this type is
		/// built.
		/// </summary>
		static IntPtr id_ctor_Landroid_view_View_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/constructor[@name='RightHorizontalSwiper' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe RightHorizontalSwiper (global::Android.Views.View p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound, for example when Java
			// created the instance and this .NET peer is being attached to it; creating a second
			// object would leave the first unused.
			if (Handle != IntPtr.Zero)
				return;

			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new JValue (p0);
			// For a .NET subclass, the instance is created from the subclass's type rather than
			// this class, so Java-side overrides can reach the managed overrides.
			if (GetType () != typeof (RightHorizontalSwiper)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/view/View;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor on the object that
				// StartCreateInstance allocated, passing the same arguments.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/view/View;)V", __args);
				return;
			}

			// Exact-type path: the constructor ID is looked up once and reused by later
			// constructions.
			if (id_ctor_Landroid_view_View_ == IntPtr.Zero)
				id_ctor_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/view/View;)V");
			// TransferLocalRef lets this wrapper take over the new local reference instead of
			// leaking it.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_view_View_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_view_View_, __args);
			// Keeps the view reachable until the JNI constructor call has finished reading its
			// handle.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Holding the delegate in a static field keeps it from being collected while Java holds a
		/// pointer to it, and hands out the same delegate on each request.
		/// </summary>
		static Delegate cb_autoCloseMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the RegisterAttribute on AutoCloseMenu; the runtime calls
		/// it when binding the Java method to managed code.
		/// </summary>
		static Delegate GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoCloseMenu_Landroid_widget_OverScroller_II == null)
				cb_autoCloseMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoCloseMenu_Landroid_widget_OverScroller_II);
			return cb_autoCloseMenu_Landroid_widget_OverScroller_II;
		}

		/// <summary>
		/// Entry point for Java calls to autoCloseMenu; receives the JNI environment, the Java this
		/// reference and the raw arguments.
		/// </summary>
		static void n_AutoCloseMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			// DoNotTransfer because these references belong to the Java caller's frame and must
			// not be released here.
			global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call: a .NET subclass's override runs if there is one; otherwise
			// AutoCloseMenu below forwards to the Java implementation.
			__this.AutoCloseMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_autoCloseMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/method[@name='autoCloseMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("autoCloseMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoCloseMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// Resolved against class_ref once and cached for every later call on an exact-type
			// instance.
			if (id_autoCloseMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoCloseMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				// Example: for a .NET subclass MySwiper, GetType() is MySwiper and does not equal
				// ThresholdType. The call is therefore non-virtual on this Java class, because a
				// virtual call would dispatch back into MySwiper's override and loop if that
				// override calls base. The non-virtual ID is looked up on every call and is not
				// cached.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_autoCloseMenu_Landroid_widget_OverScroller_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V"), __args);
			} finally {
				// Keeps p0 alive until the Java call returns, even if the call throws.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_autoOpenMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		/// <summary>
		/// Same pattern as the autoCloseMenu handler, for autoOpenMenu.
		/// </summary>
		static Delegate GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoOpenMenu_Landroid_widget_OverScroller_II == null)
				cb_autoOpenMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoOpenMenu_Landroid_widget_OverScroller_II);
			return cb_autoOpenMenu_Landroid_widget_OverScroller_II;
		}

		/// <summary>
		/// Java entry point for autoOpenMenu; the arguments are wrapped without taking ownership,
		/// then the virtual .NET member is called.
		/// </summary>
		static void n_AutoOpenMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AutoOpenMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_autoOpenMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/method[@name='autoOpenMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("autoOpenMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoOpenMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// Cached on the first call, like the other method IDs.
			if (id_autoOpenMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoOpenMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				// Virtual for the exact type; non-virtual on ThresholdClass for subclasses, to
				// avoid re-entering a managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_autoOpenMenu_Landroid_widget_OverScroller_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V"), __args);
			} finally {
				// Holds the OverScroller wrapper until the JNI call has completed.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_checkXY_II;
#pragma warning disable 0169
		static Delegate GetCheckXY_IIHandler ()
		{
			if (cb_checkXY_II == null)
				cb_checkXY_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_CheckXY_II);
			return cb_checkXY_II;
		}

		/// <summary>
		/// Returns a JNI handle, not a managed object, so Java receives a reference it can use.
		/// </summary>
		static IntPtr n_CheckXY_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed Checker result into a local reference for the
			// Java caller.
			return JNIEnv.ToLocalJniHandle (__this.CheckXY (p0, p1));
		}
#pragma warning restore 0169

		static IntPtr id_checkXY_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/method[@name='checkXY' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;", "GetCheckXY_IIHandler")]
		public override unsafe global::Com.Teldazo.Smrv.Swiper.Swiper.Checker CheckXY (int p0, int p1)
		{
			if (id_checkXY_II == IntPtr.Zero)
				id_checkXY_II = JNIEnv.GetMethodID (class_ref, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;");
			// The finally block is empty because only int arguments are passed and no managed
			// object needs to be kept alive.
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// TransferLocalRef hands the returned local reference to the Checker wrapper,
				// which then owns it and releases it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallObjectMethod (Handle, id_checkXY_II, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_isClickOnContentView_Landroid_view_View_F;
#pragma warning disable 0169
		static Delegate GetIsClickOnContentView_Landroid_view_View_FHandler ()
		{
			if (cb_isClickOnContentView_Landroid_view_View_F == null)
				cb_isClickOnContentView_Landroid_view_View_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, bool>) n_IsClickOnContentView_Landroid_view_View_F);
			return cb_isClickOnContentView_Landroid_view_View_F;
		}

		/// <summary>
		/// The Java boolean result is returned directly as a .NET bool.
		/// </summary>
		static bool n_IsClickOnContentView_Landroid_view_View_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The view is wrapped without taking ownership of the caller's reference.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsClickOnContentView (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_isClickOnContentView_Landroid_view_View_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/method[@name='isClickOnContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='float']]"
		[global::Android.Runtime.RegisterAttribute ("isClickOnContentView", "(Landroid/view/View;F)Z", "GetIsClickOnContentView_Landroid_view_View_FHandler")]
		public override unsafe bool IsClickOnContentView (global::Android.Views.View p0, float p1)
		{
			// Cached the first time, for exact-type calls.
			if (id_isClickOnContentView_Landroid_view_View_F == IntPtr.Zero)
				id_isClickOnContentView_Landroid_view_View_F = JNIEnv.GetMethodID (class_ref, "isClickOnContentView", "(Landroid/view/View;F)Z");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// The result is stored before returning so that the finally block's KeepAlive runs
				// only after the Java call has completed.
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_isClickOnContentView_Landroid_view_View_F, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isClickOnContentView", "(Landroid/view/View;F)Z"), __args);
				return __ret;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_isMenuOpen_I;
#pragma warning disable 0169
		static Delegate GetIsMenuOpen_IHandler ()
		{
			if (cb_isMenuOpen_I == null)
				cb_isMenuOpen_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsMenuOpen_I);
			return cb_isMenuOpen_I;
		}

		/// <summary>
		/// Java entry point for isMenuOpen; it only wraps this, because the argument is a plain
		/// int.
		/// </summary>
		static bool n_IsMenuOpen_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMenuOpen (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isMenuOpen_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/method[@name='isMenuOpen' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("isMenuOpen", "(I)Z", "GetIsMenuOpen_IHandler")]
		public override unsafe bool IsMenuOpen (int p0)
		{
			if (id_isMenuOpen_I == IntPtr.Zero)
				id_isMenuOpen_I = JNIEnv.GetMethodID (class_ref, "isMenuOpen", "(I)Z");
			// No object arguments, so nothing is kept alive in the finally block.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Same dispatch rule as the other members; only the exact type uses the cached ID.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isMenuOpen_I, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMenuOpen", "(I)Z"), __args);
			} finally {
			}
		}

		static Delegate cb_isMenuOpenNotEqual_I;
#pragma warning disable 0169
		static Delegate GetIsMenuOpenNotEqual_IHandler ()
		{
			if (cb_isMenuOpenNotEqual_I == null)
				cb_isMenuOpenNotEqual_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsMenuOpenNotEqual_I);
			return cb_isMenuOpenNotEqual_I;
		}

		/// <summary>
		/// Java entry point for isMenuOpenNotEqual; it wraps this and calls the virtual member.
		/// </summary>
		static bool n_IsMenuOpenNotEqual_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.RightHorizontalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMenuOpenNotEqual (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isMenuOpenNotEqual_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='RightHorizontalSwiper']/method[@name='isMenuOpenNotEqual' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("isMenuOpenNotEqual", "(I)Z", "GetIsMenuOpenNotEqual_IHandler")]
		public override unsafe bool IsMenuOpenNotEqual (int p0)
		{
			// Lazily resolved and shared across all instances through the static field.
			if (id_isMenuOpenNotEqual_I == IntPtr.Zero)
				id_isMenuOpenNotEqual_I = JNIEnv.GetMethodID (class_ref, "isMenuOpenNotEqual", "(I)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Exact-type instances call Java virtually; subclasses call the Java body
				// non-virtually and look up the ID on each call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isMenuOpenNotEqual_I, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMenuOpenNotEqual", "(I)Z"), __args);
			} finally {
			}
		}

	}
}
