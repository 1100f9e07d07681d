/*
 * Exposes the Java class com/teldazo/smrv/swiper/Swiper and its nested Swiper$Checker to C#
 * through JNI, so managed code can call the Java object and Java can call back into managed
 * overrides. For outgoing calls, each member looks up a JNI method or field ID the first time it
 * is used, stores it in a static field and invokes it on Handle. For incoming calls, the
 * Get...Handler method named in each Register attribute wraps an n_ function in a delegate once
 * and caches it. That n_ function finds the managed peer of the Java this and calls the matching
 * virtual or abstract member, so a C# subclass override runs. SwiperInvoker gives Java Swiper
 * objects that have no managed subclass a concrete managed type, forwarding each abstract method
 * straight to Java.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Teldazo.Smrv.Swiper {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']"
	[Register ("com/teldazo/smrv/swiper/Swiper", DoNotGenerateAcw=true)]
	public abstract class Swiper : global::Java.Lang.Object {

		/// <summary>
		/// Wraps an existing Java object rather than creating one; transfer tells the base class
		/// whether it now owns javaReference or must leave its release to the caller.
		/// </summary>
		protected Swiper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/constructor[@name='Swiper' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.View']]"
		[Register (".ctor", "(ILandroid/view/View;)V", "")]
		public unsafe Swiper (int p0, global::Android.Views.View p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound to this instance, and creating
			// another here would attach a second Java object to the same managed one.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java constructor: an int and an android.view.View, returning
			// void.
			const string __id = "(ILandroid/view/View;)V";

			try {
				// The two arguments live on the stack and are valid only while this constructor
				// runs, which is long enough because both create calls finish before it returns.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// For a managed subclass, the instance is created from the subclass's own type so
				// that its registered Java class is instantiated and Java calls to overridden
				// members can reach the C# overrides.
				if (GetType () != typeof (Swiper)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// The exact-type path caches the constructor ID on first use; later Swiper
				// constructions reuse it.
				if (id_ctor_ILandroid_view_View_ == IntPtr.Zero)
					id_ctor_ILandroid_view_View_ = JNIEnv.GetMethodID (class_ref, "<init>", "(ILandroid/view/View;)V");
				// StartCreateInstance returns a local reference, and TransferLocalRef hands it to
				// SetHandle, which takes ownership so the caller does not delete it.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_ILandroid_view_View_, __args),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only here, after SetHandle, so Handle is already bound
				// if that constructor calls back into managed code.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_ILandroid_view_View_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it; zero until class_ref is
		/// first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref argument on the first call and
				// returns the cached value afterwards.
				return JNIEnv.FindClass ("com/teldazo/smrv/swiper/Swiper", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the class whose Java implementation the
		/// non-abstract getters below fall back to when a subclass is involved.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Swiper); }
		}

		/// <summary>
		/// Constructor method ID, set only by the exact-type path of the constructor above.
		/// </summary>
		static IntPtr id_ctor_ILandroid_view_View_;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/field[@name='mChecker']"
		[Register ("mChecker")]
		protected global::Com.Teldazo.Smrv.Swiper.Swiper.Checker MChecker {
			// The field ID is resolved once and shared with the setter through mChecker_jfieldId;
			// a null Java field comes back as a null Checker.
			get {
				if (mChecker_jfieldId == IntPtr.Zero)
					mChecker_jfieldId = JNIEnv.GetFieldID (class_ref, "mChecker", "Lcom/teldazo/smrv/swiper/Swiper$Checker;");
				// GetObjectField returns a new local reference, which TransferLocalRef lets
				// GetObject take over, so no explicit delete is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.GetObjectField (Handle, mChecker_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mChecker_jfieldId == IntPtr.Zero)
					mChecker_jfieldId = JNIEnv.GetFieldID (class_ref, "mChecker", "Lcom/teldazo/smrv/swiper/Swiper$Checker;");
				// ToLocalJniHandle makes a fresh local reference for value, and a null value gives
				// a zero handle, which stores a Java null.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The finally block deletes that local reference even if SetField throws, so
					// repeated sets do not exhaust the local reference table.
					JNIEnv.SetField (Handle, mChecker_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		static IntPtr mChecker_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/field[@name='BEGIN_DIRECTION']"
		[Register ("BEGIN_DIRECTION")]
		protected const int BeginDirection = 0x1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/field[@name='END_DIRECTION']"
		[Register ("END_DIRECTION")]
		protected const int EndDirection = -1;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='getDirection' and count(parameter)=0]"
		public virtual int Direction {
			// The third Register argument names the handler that lets Java reach an override of
			// this getter in a C# subclass.
			[Register ("getDirection", "()I", "GetGetDirectionHandler")]
			get {
				// The method ID is cached only for the virtual path; the nonvirtual path below
				// looks it up again on each call.
				if (id_getDirection == IntPtr.Zero)
					id_getDirection = JNIEnv.GetMethodID (class_ref, "getDirection", "()I");
				// When the runtime type is exactly ThresholdType, a virtual call is used. For a C#
				// subclass, a virtual call would dispatch back into its managed override, and an
				// override that calls base would loop, so the nonvirtual call runs the Java
				// implementation on ThresholdClass instead.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getDirection);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDirection", "()I"));
			}
		}

		/// <summary>
		/// Holds the delegate handed to Java for getDirection; null until GetGetDirectionHandler
		/// first runs.
		/// </summary>
		static Delegate cb_getDirection;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate only once and returns the same instance on every later call.
		/// </summary>
		static Delegate GetGetDirectionHandler ()
		{
			if (cb_getDirection == null)
				cb_getDirection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDirection);
			return cb_getDirection;
		}

		static int n_GetDirection (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference to this comes from JNI for the duration
			// of the call and is not owned by the wrapper.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a subclass override supplies the value returned to
			// Java.
			return __this.Direction;
		}
#pragma warning restore 0169

		static IntPtr id_getDirection;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='getMenuHeight' and count(parameter)=0]"
		public virtual int MenuHeight {
			[Register ("getMenuHeight", "()I", "GetGetMenuHeightHandler")]
			get {
				// Uses the same cached-ID and virtual-or-nonvirtual pattern as Direction, here for
				// getMenuHeight.
				if (id_getMenuHeight == IntPtr.Zero)
					id_getMenuHeight = JNIEnv.GetMethodID (class_ref, "getMenuHeight", "()I");
				// Only the exact Swiper type, or a subclass that sets ThresholdType to its own
				// type, takes the virtual path.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMenuHeight);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMenuHeight", "()I"));
			}
		}

		/// <summary>
		/// Delegate cache for getMenuHeight, filled on the first call to GetGetMenuHeightHandler.
		/// </summary>
		static Delegate cb_getMenuHeight;
#pragma warning disable 0169
		/// <summary>
		/// Each handler getter follows the same build-once rule, so Java always receives the same
		/// delegate instance.
		/// </summary>
		static Delegate GetGetMenuHeightHandler ()
		{
			if (cb_getMenuHeight == null)
				cb_getMenuHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMenuHeight);
			return cb_getMenuHeight;
		}

		static int n_GetMenuHeight (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer without taking ownership of the reference JNI passed in.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the possibly overridden MenuHeight value to Java.
			return __this.MenuHeight;
		}
#pragma warning restore 0169

		static IntPtr id_getMenuHeight;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='getMenuView' and count(parameter)=0]"
		public virtual unsafe global::Android.Views.View MenuView {
			[Register ("getMenuView", "()Landroid/view/View;", "GetGetMenuViewHandler")]
			get {
				// Resolves the getMenuView ID once, with a signature that returns
				// android.view.View.
				if (id_getMenuView == IntPtr.Zero)
					id_getMenuView = JNIEnv.GetMethodID (class_ref, "getMenuView", "()Landroid/view/View;");
				// The returned local reference is handed to GetObject with TransferLocalRef, and a
				// null Java result gives a null View.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getMenuView), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMenuView", "()Landroid/view/View;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getMenuView.
		/// </summary>
		static Delegate cb_getMenuView;
#pragma warning disable 0169
		/// <summary>
		/// Builds a Func that returns IntPtr, because Java receives the View as a JNI reference
		/// rather than a managed object.
		/// </summary>
		static Delegate GetGetMenuViewHandler ()
		{
			if (cb_getMenuView == null)
				cb_getMenuView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMenuView);
			return cb_getMenuView;
		}

		static IntPtr n_GetMenuView (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the managed Swiper for the Java this without taking ownership of that
			// reference.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed View into a new local reference for Java, and a
			// null View gives a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.MenuView);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getMenuView, set on the first read of MenuView.
		/// </summary>
		static IntPtr id_getMenuView;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='getMenuWidth' and count(parameter)=0]"
		public virtual int MenuWidth {
			[Register ("getMenuWidth", "()I", "GetGetMenuWidthHandler")]
			get {
				// Uses the same cached-ID and threshold pattern as the other getters, here for
				// getMenuWidth.
				if (id_getMenuWidth == IntPtr.Zero)
					id_getMenuWidth = JNIEnv.GetMethodID (class_ref, "getMenuWidth", "()I");
				// Subclass instances fall through to the nonvirtual call so that Java does not
				// dispatch back into their override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMenuWidth);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMenuWidth", "()I"));
			}
		}

		/// <summary>
		/// Delegate cache for getMenuWidth.
		/// </summary>
		static Delegate cb_getMenuWidth;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getMenuWidth delegate once and returns the cached instance on every later
		/// call.
		/// </summary>
		static Delegate GetGetMenuWidthHandler ()
		{
			if (cb_getMenuWidth == null)
				cb_getMenuWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMenuWidth);
			return cb_getMenuWidth;
		}

		static int n_GetMenuWidth (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer of the Java this without taking ownership.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual MenuWidth so that a C# override supplies the value.
			return __this.MenuWidth;
		}
#pragma warning restore 0169

		static IntPtr id_getMenuWidth;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='autoCloseMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("autoCloseMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler")]
		public abstract void AutoCloseMenu (global::Android.Widget.OverScroller p0, int p1, int p2);

		/// <summary>
		/// Delegate cache for the Java autoCloseMenu callback into managed code.
		/// </summary>
		static Delegate cb_autoCloseMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		/// <summary>
		/// Its delegate type takes the JNI env, the Java this, the OverScroller reference and two
		/// ints, and returns nothing.
		/// </summary>
		static Delegate GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoCloseMenu_Landroid_widget_OverScroller_II == null)
				cb_autoCloseMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoCloseMenu_Landroid_widget_OverScroller_II);
			return cb_autoCloseMenu_Landroid_widget_OverScroller_II;
		}

		static void n_AutoCloseMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			// Resolves the managed Swiper that Java is calling into.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the OverScroller reference without owning it, because JNI releases it after
			// the call.
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the subclass implementation of the abstract method.
			__this.AutoCloseMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='autoOpenMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("autoOpenMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler")]
		public abstract void AutoOpenMenu (global::Android.Widget.OverScroller p0, int p1, int p2);

		/// <summary>
		/// Delegate cache for the Java autoOpenMenu callback.
		/// </summary>
		static Delegate cb_autoOpenMenu_Landroid_widget_OverScroller_II;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first call only and returns the cached one afterwards.
		/// </summary>
		static Delegate GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler ()
		{
			if (cb_autoOpenMenu_Landroid_widget_OverScroller_II == null)
				cb_autoOpenMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_AutoOpenMenu_Landroid_widget_OverScroller_II);
			return cb_autoOpenMenu_Landroid_widget_OverScroller_II;
		}

		static void n_AutoOpenMenu_Landroid_widget_OverScroller_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			// Finds the managed Swiper for the Java this; ownership of the reference stays with
			// JNI.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The OverScroller wrapper does not own the reference, for the same reason as in the
			// close callback.
			global::Android.Widget.OverScroller p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs the subclass implementation with the two ints passed through unchanged.
			__this.AutoOpenMenu (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='checkXY' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;", "GetCheckXY_IIHandler")]
		public abstract global::Com.Teldazo.Smrv.Swiper.Swiper.Checker CheckXY (int p0, int p1);

		/// <summary>
		/// Delegate cache for the Java checkXY callback.
		/// </summary>
		static Delegate cb_checkXY_II;
#pragma warning disable 0169
		/// <summary>
		/// The delegate returns IntPtr because the Checker result travels back to Java as a JNI
		/// reference.
		/// </summary>
		static Delegate GetCheckXY_IIHandler ()
		{
			if (cb_checkXY_II == null)
				cb_checkXY_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_CheckXY_II);
			return cb_checkXY_II;
		}

		static IntPtr n_CheckXY_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			// Finds the managed Swiper whose CheckXY override should run.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Checker returned by the override into a new local reference, and a null
			// Checker gives a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.CheckXY (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='isClickOnContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='float']]"
		[Register ("isClickOnContentView", "(Landroid/view/View;F)Z", "GetIsClickOnContentView_Landroid_view_View_FHandler")]
		public abstract bool IsClickOnContentView (global::Android.Views.View p0, float p1);

		/// <summary>
		/// Delegate cache for the Java isClickOnContentView callback.
		/// </summary>
		static Delegate cb_isClickOnContentView_Landroid_view_View_F;
#pragma warning disable 0169
		/// <summary>
		/// The delegate signature matches (Landroid/view/View;F)Z: a View reference and a float in,
		/// a bool out.
		/// </summary>
		static Delegate GetIsClickOnContentView_Landroid_view_View_FHandler ()
		{
			if (cb_isClickOnContentView_Landroid_view_View_F == null)
				cb_isClickOnContentView_Landroid_view_View_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, bool>) n_IsClickOnContentView_Landroid_view_View_F);
			return cb_isClickOnContentView_Landroid_view_View_F;
		}

		static bool n_IsClickOnContentView_Landroid_view_View_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
		{
			// Finds the managed peer of the Java this without taking ownership.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the View reference without owning it, since it stays valid only for this call.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Returns the override's result straight to Java as a jboolean.
			return __this.IsClickOnContentView (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='isMenuOpen' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isMenuOpen", "(I)Z", "GetIsMenuOpen_IHandler")]
		public abstract bool IsMenuOpen (int p0);

		/// <summary>
		/// Delegate cache for the Java isMenuOpen callback.
		/// </summary>
		static Delegate cb_isMenuOpen_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the isMenuOpen delegate once and returns the same instance afterwards.
		/// </summary>
		static Delegate GetIsMenuOpen_IHandler ()
		{
			if (cb_isMenuOpen_I == null)
				cb_isMenuOpen_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsMenuOpen_I);
			return cb_isMenuOpen_I;
		}

		static bool n_IsMenuOpen_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer of the Java this without taking ownership.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the int through to the subclass implementation unchanged.
			return __this.IsMenuOpen (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='isMenuOpenNotEqual' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isMenuOpenNotEqual", "(I)Z", "GetIsMenuOpenNotEqual_IHandler")]
		public abstract bool IsMenuOpenNotEqual (int p0);

		/// <summary>
		/// Delegate cache for the Java isMenuOpenNotEqual callback.
		/// </summary>
		static Delegate cb_isMenuOpenNotEqual_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the isMenuOpenNotEqual delegate once and returns the same instance afterwards.
		/// </summary>
		static Delegate GetIsMenuOpenNotEqual_IHandler ()
		{
			if (cb_isMenuOpenNotEqual_I == null)
				cb_isMenuOpenNotEqual_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsMenuOpenNotEqual_I);
			return cb_isMenuOpenNotEqual_I;
		}

		static bool n_IsMenuOpenNotEqual_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Finds the managed peer of the Java this without taking ownership.
			global::Com.Teldazo.Smrv.Swiper.Swiper __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the int through to the subclass implementation unchanged.
			return __this.IsMenuOpenNotEqual (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper.Checker']"
		[Register ("com/teldazo/smrv/swiper/Swiper$Checker", DoNotGenerateAcw=true)]
		public sealed class Checker : global::Java.Lang.Object {

			/// <summary>
			/// Wraps an existing Swiper$Checker reference, such as the one CheckXY or MChecker
			/// returns.
			/// </summary>
			internal Checker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper.Checker']/constructor[@name='Swiper.Checker' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Checker ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java peer is already bound, as in the Swiper constructor.
				if (Handle != IntPtr.Zero)
					return;

				// Signature of the no-argument Java constructor.
				const string __id = "()V";

				try {
					// Because Checker is sealed, this branch is reached only if GetType differs
					// from typeof(Checker).
					if (GetType () != typeof (Checker)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), __id),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, __id);
						return;
					}

					// Caches the no-argument constructor ID on first construction.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocates the Java object and hands its local reference to SetHandle for
					// ownership.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor after the handle is bound.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// The class reference cache is separate from Swiper's, because the nested class is its
			/// own Java class, named with a $ separator.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// Resolves Swiper$Checker once and returns the cached reference on later
					// reads.
					return JNIEnv.FindClass ("com/teldazo/smrv/swiper/Swiper$Checker", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used as the fallback class by the threshold checks, as in Swiper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Checker); }
			}

			/// <summary>
			/// Constructor method ID, zero until the first Checker is built from managed code.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper.Checker']/field[@name='shouldResetSwiper']"
			[Register ("shouldResetSwiper")]
			public bool ShouldResetSwiper {
				// Each get and set goes to the live Java field, so changes made on the Java side
				// show up immediately and the C# side keeps no copy.
				get {
					if (shouldResetSwiper_jfieldId == IntPtr.Zero)
						shouldResetSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "shouldResetSwiper", "Z");
					return JNIEnv.GetBooleanField (Handle, shouldResetSwiper_jfieldId);
				}
				set {
					if (shouldResetSwiper_jfieldId == IntPtr.Zero)
						shouldResetSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "shouldResetSwiper", "Z");
					// Writes straight into the Java object; the field ID is shared with the
					// getter.
					JNIEnv.SetField (Handle, shouldResetSwiper_jfieldId, value);
				}
			}
			/// <summary>
			/// Field ID for shouldResetSwiper, resolved by whichever accessor runs first.
			/// </summary>
			static IntPtr shouldResetSwiper_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper.Checker']/field[@name='x']"
			[Register ("x")]
			public int X {
				// Reads the Java int field x directly on every access.
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "I");
					return JNIEnv.GetIntField (Handle, x_jfieldId);
				}
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "I");
					// Writes the Java field x directly, with no managed copy kept.
					JNIEnv.SetField (Handle, x_jfieldId, value);
				}
			}
			/// <summary>
			/// Field ID for x, shared by get and set.
			/// </summary>
			static IntPtr x_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper.Checker']/field[@name='y']"
			[Register ("y")]
			public int Y {
				// Reads the Java int field y in the same way as X.
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "I");
					return JNIEnv.GetIntField (Handle, y_jfieldId);
				}
				// Writes the Java field y directly, with no managed copy kept.
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "I");
					JNIEnv.SetField (Handle, y_jfieldId, value);
				}
			}
			/// <summary>
			/// Field ID for y, shared by get and set.
			/// </summary>
			static IntPtr y_jfieldId;
		}
	}

	/// <summary>
	/// Registered under the same Java name as Swiper, so references to Java Swiper objects map to
	/// this concrete type when no managed subclass exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/teldazo/smrv/swiper/Swiper", DoNotGenerateAcw=true)]
	internal class SwiperInvoker : Swiper {

		/// <summary>
		/// Only wraps an existing handle; this type never creates a Java object.
		/// </summary>
		public SwiperInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
		}

		/// <summary>
		/// Returning its own type makes GetType equal ThresholdType for invoker instances, so the
		/// inherited getters use virtual calls, and Java dispatch reaches the real Java subclass's
		/// implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SwiperInvoker); }
		}

		/// <summary>
		/// Method ID for autoCloseMenu, looked up on Swiper's class and cached on first call.
		/// </summary>
		static IntPtr id_autoCloseMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='autoCloseMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("autoCloseMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoCloseMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// A virtual call through this ID runs the implementation of whatever Java subclass the
			// handle refers to.
			if (id_autoCloseMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoCloseMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V");
			// Three arguments in Java parameter order: the OverScroller, then the two ints.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Calls the Java method on Handle with the stack-allocated arguments.
			JNIEnv.CallVoidMethod  (Handle, id_autoCloseMenu_Landroid_widget_OverScroller_II, __args);
			// JValue keeps only the OverScroller's handle, so this keeps the managed wrapper
			// reachable until the call returns; otherwise it could be collected mid-call and its
			// Java reference released.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Method ID for autoOpenMenu, cached on first call.
		/// </summary>
		static IntPtr id_autoOpenMenu_Landroid_widget_OverScroller_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='autoOpenMenu' and count(parameter)=3 and parameter[1][@type='android.widget.OverScroller'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("autoOpenMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler")]
		public override unsafe void AutoOpenMenu (global::Android.Widget.OverScroller p0, int p1, int p2)
		{
			// Looks up the ID on Swiper's class; virtual dispatch then selects the Java subclass
			// override.
			if (id_autoOpenMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
				id_autoOpenMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID (class_ref, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V");
			// Argument layout matches autoCloseMenu: the OverScroller first, then the two ints.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_autoOpenMenu_Landroid_widget_OverScroller_II, __args);
			// Keeps the OverScroller wrapper alive until Java has returned.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Method ID for checkXY, cached on first call.
		/// </summary>
		static IntPtr id_checkXY_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='checkXY' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;", "GetCheckXY_IIHandler")]
		public override unsafe global::Com.Teldazo.Smrv.Swiper.Swiper.Checker CheckXY (int p0, int p1)
		{
			// The signature returns Swiper$Checker, which is why CallObjectMethod is used below.
			if (id_checkXY_II == IntPtr.Zero)
				id_checkXY_II = JNIEnv.GetMethodID (class_ref, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;");
			try {
				// Two int arguments, so no wrapper needs to be kept alive after the call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// The local reference Java returns is handed to GetObject, and a null result gives
				// a null Checker.
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper.Checker> (JNIEnv.CallObjectMethod  (Handle, id_checkXY_II, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Method ID for isClickOnContentView, cached on first call.
		/// </summary>
		static IntPtr id_isClickOnContentView_Landroid_view_View_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='isClickOnContentView' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='float']]"
		[Register ("isClickOnContentView", "(Landroid/view/View;F)Z", "GetIsClickOnContentView_Landroid_view_View_FHandler")]
		public override unsafe bool IsClickOnContentView (global::Android.Views.View p0, float p1)
		{
			if (id_isClickOnContentView_Landroid_view_View_F == IntPtr.Zero)
				id_isClickOnContentView_Landroid_view_View_F = JNIEnv.GetMethodID (class_ref, "isClickOnContentView", "(Landroid/view/View;F)Z");
			// Holds the View handle and the float for the call.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The result is stored before GC.KeepAlive so that the View wrapper stays reachable
			// through the whole Java call.
			bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_isClickOnContentView_Landroid_view_View_F, __args);
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// Method ID for isMenuOpen, cached on first call.
		/// </summary>
		static IntPtr id_isMenuOpen_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='isMenuOpen' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isMenuOpen", "(I)Z", "GetIsMenuOpen_IHandler")]
		public override unsafe bool IsMenuOpen (int p0)
		{
			if (id_isMenuOpen_I == IntPtr.Zero)
				id_isMenuOpen_I = JNIEnv.GetMethodID (class_ref, "isMenuOpen", "(I)Z");
			try {
				// The single int argument carries no object reference, so no KeepAlive is needed.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Returns the Java implementation's boolean directly.
				return JNIEnv.CallBooleanMethod  (Handle, id_isMenuOpen_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// Method ID for isMenuOpenNotEqual, cached on first call.
		/// </summary>
		static IntPtr id_isMenuOpenNotEqual_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv.swiper']/class[@name='Swiper']/method[@name='isMenuOpenNotEqual' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isMenuOpenNotEqual", "(I)Z", "GetIsMenuOpenNotEqual_IHandler")]
		public override unsafe bool IsMenuOpenNotEqual (int p0)
		{
			if (id_isMenuOpenNotEqual_I == IntPtr.Zero)
				id_isMenuOpenNotEqual_I = JNIEnv.GetMethodID (class_ref, "isMenuOpenNotEqual", "(I)Z");
			try {
				// A single int argument, passed as in IsMenuOpen.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Returns the Java implementation's boolean directly.
				return JNIEnv.CallBooleanMethod  (Handle, id_isMenuOpenNotEqual_I, __args);
			} finally {
			}
		}

	}

}
