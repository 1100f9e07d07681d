/*
 * Exposes a Java swiper object to C# and lets Java call back into C# overrides of its methods.
 * Calls from C# stash their arguments in a stack array of JValue and invoke the matching Java
 * method through JNI, using method IDs that are looked up once and cached in static fields. Calls
 * from Java enter through the static n_ methods, which the runtime finds via the handler names in
 * each Register attribute; they wrap the raw handles and call the virtual C# method, so a C#
 * override runs. All lookups depend on class_ref, which resolves and caches the Java class handle
 * on first use.
 */
using System;
using Android.Runtime;

namespace Com.Teldazo.Smrv.Swiper {
	/// <java-name>
	/// com/teldazo/smrv/swiper/BottomVerticalSwiper
	/// </java-name>
	[global::Android.Runtime.Register ("com/teldazo/smrv/swiper/BottomVerticalSwiper", DoNotGenerateAcw=true)]
	public class BottomVerticalSwiper : global::Com.Teldazo.Smrv.Swiper.Swiper {
		/// <summary>
		/// Cached JNI class handle, filled in by FindClass through the ref argument; `new` hides
		/// the base class's field of the same name so each binding keeps its own class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the class only while java_class_handle is still zero; later reads reuse the
		/// cached handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/teldazo/smrv/swiper/BottomVerticalSwiper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared against the runtime type in every wrapper method to choose between virtual and
		/// nonvirtual JNI dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// When GetType() equals this type, the object is a plain BottomVerticalSwiper and an
		/// ordinary virtual Java call is made; any C# subclass takes the nonvirtual path instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BottomVerticalSwiper); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer tells whether this
		/// wrapper takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected BottomVerticalSwiper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Landroid_view_View_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/constructor[@name='BottomVerticalSwiper' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe BottomVerticalSwiper (global::Android.Views.View p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, for example when the
			// runtime wraps an existing instance, so creating another would leave two Java peers.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java constructor that takes one View.
			const string __id = "(Landroid/view/View;)V";
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// For a C# subclass the Java object must be created from the subclass's own Java type,
			// so the runtime builds it by type and signature rather than with this class's cached
			// constructor ID.
			if (GetType () != typeof (BottomVerticalSwiper)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
				return;
			}

			// The constructor ID is fetched only once and reused for later instances.
			if (id_ctor_Landroid_view_View_ == IntPtr.Zero)
				id_ctor_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/view/View;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_view_View_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_view_View_, __args);
			// Keeps p0 reachable until the JNI call that reads its handle from __args has
			// finished.
			global::System.GC.KeepAlive (p0);
		}

		/// <summary>
		/// Holds the delegate once created, so every Java callback to autoCloseMenu reuses the same
		/// instance.
		/// </summary>
		static Delegate cb_autoCloseMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AutoCloseMenu; the runtime calls it to bind the Java
		/// native method to n_AutoCloseMenu_Landroid_widget_OverScroller_II.
		/// </summary>
		static Delegate GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoCloseMenu_Landroid_widget_OverScroller_II == null)
				cb_autoCloseMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoCloseMenu_Landroid_widget_OverScroller_II);
			return cb_autoCloseMenu_Landroid_widget_OverScroller_II;
		}

		/// <summary>
		/// Entry point for calls from Java. Both handles are wrapped with DoNotTransfer because the
		/// references still belong to the Java caller, then the virtual AutoCloseMenu is called so
		/// a C# override can take effect.
		/// </summary>
		static void n_AutoCloseMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AutoCloseMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_autoCloseMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/method[@name='autoCloseMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("autoCloseMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoCloseMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// Lazily caches the method ID against class_ref; the nonvirtual branch below looks its
			// ID up again on each call.
			if (id_autoCloseMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoCloseMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);

			// Nonvirtual dispatch for subclasses runs the Java implementation directly. If a C#
			// override calls base.AutoCloseMenu, a virtual call would route back through Java into
			// that same override and recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_autoCloseMenu_Landroid_widget_OverScroller_II, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V"), __args);
			// Same reachability guarantee as in the constructor: p0's handle must stay valid until
			// Java returns.
			global::System.GC.KeepAlive (p0);
		}

		static Delegate cb_autoOpenMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		/// <summary>
		/// Binds the Java native method autoOpenMenu to
		/// n_AutoOpenMenu_Landroid_widget_OverScroller_II, creating the delegate on first request
		/// only.
		/// </summary>
		static Delegate GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoOpenMenu_Landroid_widget_OverScroller_II == null)
				cb_autoOpenMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoOpenMenu_Landroid_widget_OverScroller_II);
			return cb_autoOpenMenu_Landroid_widget_OverScroller_II;
		}

		/// <summary>
		/// Wraps the Java references without taking ownership, then dispatches to the possibly
		/// overridden AutoOpenMenu.
		/// </summary>
		static void n_AutoOpenMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AutoOpenMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_autoOpenMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/method[@name='autoOpenMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("autoOpenMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoOpenMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// Same dispatch pattern as AutoCloseMenu, differing only in the Java method it
			// targets.
			if (id_autoOpenMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoOpenMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_autoOpenMenu_Landroid_widget_OverScroller_II, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V"), __args);
			global::System.GC.KeepAlive (p0);
		}

		static Delegate cb_checkXY_II;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate for the Java checkXY native method, returning the cached instance
		/// once it has been built.
		/// </summary>
		static Delegate GetCheckXY_IIHandler ()
		{
			if (cb_checkXY_II == null)
				cb_checkXY_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_CheckXY_II);
			return cb_checkXY_II;
		}

		/// <summary>
		/// Returns an IntPtr to Java because the Checker result must go back across JNI as an
		/// object reference.
		/// </summary>
		static IntPtr n_CheckXY_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle converts the managed Checker into a local reference that the Java
			// caller can use.
			return JNIEnv.ToLocalJniHandle (__this.CheckXY (p0, p1));
		}
#pragma warning restore 0169

		static IntPtr id_checkXY_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/method[@name='checkXY' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;", "GetCheckXY_IIHandler")]
		public override unsafe global::Com.Teldazo.Smrv.Swiper.Swiper.Checker CheckXY (int p0, int p1)
		{
			// Both int arguments are passed as primitives, so nothing needs to be kept alive after
			// the call.
			if (id_checkXY_II == IntPtr.Zero)
				id_checkXY_II = JNIEnv.GetMethodID (class_ref, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);

			// TransferLocalRef lets the returned Checker wrapper take over the local reference
			// that the JNI call returned.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallObjectMethod (Handle, id_checkXY_II, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_isClickOnContentView_Landroid_view_View_F;
#pragma warning disable 0169
		/// <summary>
		/// Binds isClickOnContentView to n_IsClickOnContentView_Landroid_view_View_F; the delegate
		/// returns bool to match the Java Z return type.
		/// </summary>
		static Delegate GetIsClickOnContentView_Landroid_view_View_FHandler ()
		{
			if (cb_isClickOnContentView_Landroid_view_View_F == null)
				cb_isClickOnContentView_Landroid_view_View_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, bool>) n_IsClickOnContentView_Landroid_view_View_F);
			return cb_isClickOnContentView_Landroid_view_View_F;
		}

		/// <summary>
		/// Wraps the View reference without ownership and forwards the float unchanged to the
		/// virtual method.
		/// </summary>
		static bool n_IsClickOnContentView_Landroid_view_View_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsClickOnContentView (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_isClickOnContentView_Landroid_view_View_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/method[@name='isClickOnContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("isClickOnContentView", "(Landroid/view/View;F)Z", "GetIsClickOnContentView_Landroid_view_View_FHandler")]
		public override unsafe bool IsClickOnContentView (global::Android.Views.View p0, float p1)
		{
			// Signature (Landroid/view/View;F)Z means one View and one float argument, with a Java
			// boolean as the result.
			if (id_isClickOnContentView_Landroid_view_View_F == IntPtr.Zero)
				id_isClickOnContentView_Landroid_view_View_F = JNIEnv.GetMethodID (class_ref, "isClickOnContentView", "(Landroid/view/View;F)Z");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);

			// The result is stored first so that KeepAlive runs after the Java call and before the
			// method returns.
			bool __rm;
			if (GetType () == ThresholdType)
				__rm = JNIEnv.CallBooleanMethod  (Handle, id_isClickOnContentView_Landroid_view_View_F, __args);
			else
				__rm = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isClickOnContentView", "(Landroid/view/View;F)Z"), __args);
			global::System.GC.KeepAlive (p0);
			return __rm;
		}

		static Delegate cb_isMenuOpen_I;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the bridge delegate for isMenuOpen, creating it only on first use.
		/// </summary>
		static Delegate GetIsMenuOpen_IHandler ()
		{
			if (cb_isMenuOpen_I == null)
				cb_isMenuOpen_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsMenuOpen_I);
			return cb_isMenuOpen_I;
		}

		/// <summary>
		/// Forwards the int unchanged and passes the C# boolean result straight back to Java.
		/// </summary>
		static bool n_IsMenuOpen_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMenuOpen (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isMenuOpen_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/method[@name='isMenuOpen' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isMenuOpen", "(I)Z", "GetIsMenuOpen_IHandler")]
		public override unsafe bool IsMenuOpen (int p0)
		{
			// Only an int is passed, so unlike the View-taking methods no KeepAlive follows the
			// call.
			if (id_isMenuOpen_I == IntPtr.Zero)
				id_isMenuOpen_I = JNIEnv.GetMethodID (class_ref, "isMenuOpen", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_isMenuOpen_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMenuOpen", "(I)Z"), __args);
		}

		static Delegate cb_isMenuOpenNotEqual_I;
#pragma warning disable 0169
		/// <summary>
		/// Binds isMenuOpenNotEqual to its n_ entry point, built once and then reused.
		/// </summary>
		static Delegate GetIsMenuOpenNotEqual_IHandler ()
		{
			if (cb_isMenuOpenNotEqual_I == null)
				cb_isMenuOpenNotEqual_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsMenuOpenNotEqual_I);
			return cb_isMenuOpenNotEqual_I;
		}

		/// <summary>
		/// Same pass-through as n_IsMenuOpen_I, but calls IsMenuOpenNotEqual.
		/// </summary>
		static bool n_IsMenuOpenNotEqual_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.BottomVerticalSwiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMenuOpenNotEqual (p0);
		}
#pragma warning restore 0169

		static IntPtr id_isMenuOpenNotEqual_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='BottomVerticalSwiper']/method[@name='isMenuOpenNotEqual' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isMenuOpenNotEqual", "(I)Z", "GetIsMenuOpenNotEqual_IHandler")]
		public override unsafe bool IsMenuOpenNotEqual (int p0)
		{
			// Same virtual or nonvirtual choice as IsMenuOpen; only the Java method name differs.
			if (id_isMenuOpenNotEqual_I == IntPtr.Zero)
				id_isMenuOpenNotEqual_I = JNIEnv.GetMethodID (class_ref, "isMenuOpenNotEqual", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_isMenuOpenNotEqual_I, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMenuOpenNotEqual", "(I)Z"), __args);
		}

	}
}
