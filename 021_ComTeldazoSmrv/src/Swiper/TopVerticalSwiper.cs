/*
 * Exposes a Java swiper class to .NET, with each overridable method available both ways: managed
 * calls go to Java over JNI, and Java calls reach managed overrides through the static n_
 * callbacks. Every outgoing method follows the same order of steps. It resolves and caches its
 * method ID on first use, packs the arguments into a JValue array in signature order, and then
 * picks a call style. If the runtime type is exactly TopVerticalSwiper it makes a virtual call;
 * for a managed subclass it makes a non-virtual call against ThresholdClass. That non-virtual call
 * is what lets an override's base call reach the Java implementation without being routed back
 * into the override. The class handle is looked up lazily and shared by all static method IDs.
 */
using System;
using Android.Runtime;
using Com.Teldazo.Smrv;
using Com.Teldazo.Smrv.Swiper;

namespace Com.Teldazo.Smrv.Swiper {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']"
	[global::Android.Runtime.Register ("com/teldazo/smrv/swiper/TopVerticalSwiper", DoNotGenerateAcw=true)]
	public class TopVerticalSwiper : global::Com.Teldazo.Smrv.Swiper.Swiper {
		/// <summary>
		/// Cache slot filled by FindClass on the first read of class_ref. Later reads reuse the
		/// stored handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/teldazo/smrv/swiper/TopVerticalSwiper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used as the class for non-virtual calls. Because subclasses inherit this value, their
		/// base calls resolve to this class's Java methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every forwarding method to choose between a virtual and a
		/// non-virtual call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TopVerticalSwiper); }
		}

		/// <summary>
		/// Wraps an existing Java object without creating a new one. Transfer states whether the
		/// wrapper takes ownership of the reference.
		/// </summary>
		protected TopVerticalSwiper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID cached across instances. It is used only when the exact type is
		/// constructed, since subclasses create their instances from their own type.
		/// </summary>
		static IntPtr id_ctor_Landroid_view_View_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/constructor[@name='TopVerticalSwiper' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe TopVerticalSwiper (global::Android.Views.View p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero. A non-zero Handle here means this object was
			// already bound to a Java instance, so no second Java object is created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			var __args = new JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass, the Java instance is created from GetType() with the same
			// (View) signature, so the Java class that matches the subclass is the one
			// instantiated.
			if (GetType () != typeof (TopVerticalSwiper)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/view/View;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/view/View;)V", __args);
				return;
			}

			// Only the exact type reaches this point. The constructor ID is looked up once against
			// class_ref and then reused.
			if (id_ctor_Landroid_view_View_ == IntPtr.Zero)
				id_ctor_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/view/View;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_view_View_, __args),
					JniHandleOwnership.TransferLocalRef);
			// The Java constructor runs here, after SetHandle has bound the new local reference
			// and transferred its ownership to this object.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_view_View_, __args);
			// Keeps the managed View wrapper alive until the JNI calls have finished, so its
			// handle cannot be released while Java is still using it.
			global::System.GC.KeepAlive (p0);
		}

		/// <summary>
		/// Created once and kept static so native code always calls the same reachable delegate.
		/// The Register attribute below names its getter.
		/// </summary>
		static Delegate cb_autoCloseMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		static Delegate GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoCloseMenu_Landroid_widget_OverScroller_II == null)
				cb_autoCloseMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoCloseMenu_Landroid_widget_OverScroller_II);
			return cb_autoCloseMenu_Landroid_widget_OverScroller_II;
		}

		/// <summary>
		/// Called from Java when autoCloseMenu is dispatched on the object. It wraps this and the
		/// OverScroller without taking ownership, then calls the managed override, which may be a
		/// subclass's.
		/// </summary>
		static void n_AutoCloseMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AutoCloseMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_autoCloseMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/method[@name='autoCloseMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("autoCloseMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoCloseMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// The ID comes from class_ref, but the non-virtual branch looks up a fresh ID on
			// ThresholdClass on every call, without caching.
			if (id_autoCloseMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoCloseMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V");
			var __args = new JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Example: a subclass override of AutoCloseMenu that calls base.AutoCloseMenu reaches
			// this line with GetType() not equal to TopVerticalSwiper. The non-virtual call then
			// runs the Java method directly, whereas a virtual call would go back through Java
			// into the same override.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_autoCloseMenu_Landroid_widget_OverScroller_II, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V"), __args);
			// Keeps the OverScroller wrapper reachable until the Java call returns.
			global::System.GC.KeepAlive (p0);
		}

		static Delegate cb_autoOpenMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		static Delegate GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoOpenMenu_Landroid_widget_OverScroller_II == null)
				cb_autoOpenMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoOpenMenu_Landroid_widget_OverScroller_II);
			return cb_autoOpenMenu_Landroid_widget_OverScroller_II;
		}

		/// <summary>
		/// Same route as the close callback: Java's autoOpenMenu reaches the managed override with
		/// the scroller wrapped but not owned.
		/// </summary>
		static void n_AutoOpenMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AutoOpenMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_autoOpenMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/method[@name='autoOpenMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("autoOpenMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoOpenMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			if (id_autoOpenMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoOpenMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V");
			var __args = new JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Subclasses take the non-virtual branch here, so their base call runs the Java
			// implementation instead of re-entering their override.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_autoOpenMenu_Landroid_widget_OverScroller_II, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V"), __args);
			global::System.GC.KeepAlive (p0);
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
		/// Converts the managed Checker result into a JNI local reference, which is how Java
		/// receives the returned object.
		/// </summary>
		static IntPtr n_CheckXY_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CheckXY (p0, p1));
		}
#pragma warning restore 0169

		static IntPtr id_checkXY_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/method[@name='checkXY' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;", "GetCheckXY_IIHandler")]
		public override unsafe global::Com.Teldazo.Smrv.Swiper.Swiper.Checker CheckXY (int p0, int p1)
		{
			// The JNI signature returns a Swiper$Checker, which both branches below wrap as a
			// managed Checker.
			if (id_checkXY_II == IntPtr.Zero)
				id_checkXY_II = JNIEnv.GetMethodID (class_ref, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;");
			var __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef lets the returned wrapper take ownership of the local reference
			// from the call. This method has only int arguments, so no KeepAlive follows.
			if (((object) this).GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_checkXY_II, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;"), __args), JniHandleOwnership.TransferLocalRef);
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
		/// The bool returned by the managed override goes straight back to Java as the method's
		/// result.
		/// </summary>
		static bool n_IsClickOnContentView_Landroid_view_View_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsClickOnContentView (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_isClickOnContentView_Landroid_view_View_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/method[@name='isClickOnContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='float']]"
		[Register ("isClickOnContentView", "(Landroid/view/View;F)Z", "GetIsClickOnContentView_Landroid_view_View_FHandler")]
		public override unsafe bool IsClickOnContentView (global::Android.Views.View p0, float p1)
		{
			if (id_isClickOnContentView_Landroid_view_View_F == IntPtr.Zero)
				id_isClickOnContentView_Landroid_view_View_F = JNIEnv.GetMethodID (class_ref, "isClickOnContentView", "(Landroid/view/View;F)Z");
			var __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The result is held in a local so that KeepAlive on the View can run after the call
			// and before returning.
			bool __rm;
			if (((object) this).GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isClickOnContentView_Landroid_view_View_F, __args);
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isClickOnContentView", "(Landroid/view/View;F)Z"), __args);
			// Keeps the View wrapper reachable for the full duration of the Java call.
			global::System.GC.KeepAlive (p0);
			return __rm;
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
		/// Passes the int straight to the managed override and returns its bool to Java.
		/// </summary>
		static bool n_IsMenuOpen_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMenuOpen (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isMenuOpen_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/method[@name='isMenuOpen' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isMenuOpen", "(I)Z", "GetIsMenuOpen_IHandler")]
		public override unsafe bool IsMenuOpen (int p0)
		{
			if (id_isMenuOpen_I == IntPtr.Zero)
				id_isMenuOpen_I = JNIEnv.GetMethodID (class_ref, "isMenuOpen", "(I)Z");
			var __args = new JValue [1];
			__args [0] = new JValue (p0);
			// Both branches return the Java result directly. No wrapper needs to be kept alive
			// because the only argument is an int.
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isMenuOpen_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMenuOpen", "(I)Z"), __args);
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
		/// Same routing as IsMenuOpen, dispatching Java's isMenuOpenNotEqual to the managed
		/// override.
		/// </summary>
		static bool n_IsMenuOpenNotEqual_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.TopVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMenuOpenNotEqual (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isMenuOpenNotEqual_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='TopVerticalSwiper']/method[@name='isMenuOpenNotEqual' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isMenuOpenNotEqual", "(I)Z", "GetIsMenuOpenNotEqual_IHandler")]
		public override unsafe bool IsMenuOpenNotEqual (int p0)
		{
			// Like every other ID in this class, it is cached statically and shared across
			// instances, since it is resolved against the same class_ref.
			if (id_isMenuOpenNotEqual_I == IntPtr.Zero)
				id_isMenuOpenNotEqual_I = JNIEnv.GetMethodID (class_ref, "isMenuOpenNotEqual", "(I)Z");
			var __args = new JValue [1];
			__args [0] = new JValue (p0);
			// A subclass gets the Java implementation through the non-virtual call, with the
			// method ID looked up fresh on each call.
			if (((object) this).GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isMenuOpenNotEqual_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMenuOpenNotEqual", "(I)Z"), __args);
		}

	}
}
