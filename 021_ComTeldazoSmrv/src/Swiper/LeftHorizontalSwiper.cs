/*
 * Wraps a Java swiper class so .NET code can create it and call its menu and hit-test methods
 * through JNI, and so Java can call back into .NET overrides of those methods. Each exposed method
 * has two halves. The public override looks up and caches a Java method ID, packs its arguments
 * into a stack-allocated JValue array, and calls into Java. The static n_ callback, reached
 * through its Get…Handler delegate, turns raw Java handles into managed wrappers and invokes the
 * virtual .NET method. The class reference, the method IDs and the delegates are held in static
 * fields that are filled on first use and then reused.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Teldazo.Smrv.Swiper;
using System;

namespace Com.Teldazo.Smrv.Swiper
{
    /// <summary>
    /// DoNotGenerateAcw tells the Android build not to create a Java callable wrapper for this
    /// type, so the Java class named here must already exist on the Java side.
    /// </summary>
    [Register("com/teldazo/smrv/swiper/LeftHorizontalSwiper", DoNotGenerateAcw = true)]
    public class LeftHorizontalSwiper : Swiper
    {
        /// <summary>
        /// Starts at zero and is filled by FindClass on the first read of class_ref, which then
        /// returns the cached value through the ref parameter.
        /// </summary>
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/teldazo/smrv/swiper/LeftHorizontalSwiper", ref java_class_handle); }
        }

        /// <summary>
        /// Each method compares ThresholdClass and ThresholdType with GetType() to choose between a
        /// virtual and a nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(LeftHorizontalSwiper); }
        }

        /// <summary>
        /// Used by the runtime when it wraps a Java instance that already exists; transfer says
        /// whether this wrapper takes ownership of javaReference.
        /// </summary>
        protected LeftHorizontalSwiper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Landroid_view_View_;

        [Register(".ctor", "(Landroid/view/View;)V", "")]
        public unsafe LeftHorizontalSwiper(View p0)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle here means a Java instance is already bound to this object, so
            // creating a second one would orphan it.
            if (Handle != IntPtr.Zero)
                return;

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            // For a .NET subclass, the instance is created from the managed type, so the Java
            // object is of the subclass's own Java type and not the base class. The constructor is
            // then looked up by signature on every call instead of through the cached ID.
            if (GetType() != typeof(LeftHorizontalSwiper))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/view/View;)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Landroid/view/View;)V", __args);
                return;
            }

            // The constructor ID is looked up once and reused by later direct constructions of
            // this exact type.
            if (id_ctor_Landroid_view_View_ == IntPtr.Zero)
                id_ctor_Landroid_view_View_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/view/View;)V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_view_View_, __args);
            // Keeps the managed View wrapper reachable until the Java constructor has returned, so
            // the handle copied into __args stays valid during the call.
            GC.KeepAlive(p0);
        }

        static Delegate cb_autoCloseMenu_Landroid_widget_OverScroller_II;

        /// <summary>
        /// The Register attribute on AutoCloseMenu names this method, which lets the runtime bind
        /// Java's autoCloseMenu to managed code. The delegate is built once and cached so every
        /// binding reuses the same instance.
        /// </summary>
        static Delegate GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler()
        {
            if (cb_autoCloseMenu_Landroid_widget_OverScroller_II == null)
                cb_autoCloseMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int, int>(n_AutoCloseMenu_Landroid_widget_OverScroller_II));
            return cb_autoCloseMenu_Landroid_widget_OverScroller_II;
        }

        /// <summary>
        /// Wraps the Java receiver and OverScroller without taking ownership of their references,
        /// then calls the virtual AutoCloseMenu so that a .NET override, if one exists, handles the
        /// Java call.
        /// </summary>
        static void n_AutoCloseMenu_Landroid_widget_OverScroller_II(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            LeftHorizontalSwiper __this = Java.Lang.Object.GetObject<LeftHorizontalSwiper>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            OverScroller p0 = Java.Lang.Object.GetObject<OverScroller>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AutoCloseMenu(p0, p1, p2);
        }

        static IntPtr id_autoCloseMenu_Landroid_widget_OverScroller_II;

        [Register("autoCloseMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoCloseMenu_Landroid_widget_OverScroller_IIHandler")]
        public override unsafe void AutoCloseMenu(OverScroller p0, int p1, int p2)
        {
            if (id_autoCloseMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
                id_autoCloseMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID(class_ref, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V");

            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);

            // When the runtime type is exactly this class, a normal virtual Java call is enough.
            // For a subclass, the nonvirtual call runs this Java class's implementation directly.
            // A virtual call there could dispatch to the subclass's Java override and loop back
            // into the same managed method.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_autoCloseMenu_Landroid_widget_OverScroller_II, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "autoCloseMenu", "(Landroid/widget/OverScroller;II)V"), __args);
            // Keeps the OverScroller wrapper alive until the Java call finishes, because __args
            // holds only its raw handle.
            GC.KeepAlive(p0);
        }

        static Delegate cb_autoOpenMenu_Landroid_widget_OverScroller_II;

        /// <summary>
        /// Binds autoOpenMenu in the same way as the handler for autoCloseMenu, building the
        /// delegate once and then reusing it.
        /// </summary>
        static Delegate GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler()
        {
            if (cb_autoOpenMenu_Landroid_widget_OverScroller_II == null)
                cb_autoOpenMenu_Landroid_widget_OverScroller_II = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int, int>(n_AutoOpenMenu_Landroid_widget_OverScroller_II));
            return cb_autoOpenMenu_Landroid_widget_OverScroller_II;
        }

        static void n_AutoOpenMenu_Landroid_widget_OverScroller_II(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
        {
            LeftHorizontalSwiper __this = Java.Lang.Object.GetObject<LeftHorizontalSwiper>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            OverScroller p0 = Java.Lang.Object.GetObject<OverScroller>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AutoOpenMenu(p0, p1, p2);
        }

        static IntPtr id_autoOpenMenu_Landroid_widget_OverScroller_II;

        [Register("autoOpenMenu", "(Landroid/widget/OverScroller;II)V", "GetAutoOpenMenu_Landroid_widget_OverScroller_IIHandler")]
        public override unsafe void AutoOpenMenu(OverScroller p0, int p1, int p2)
        {
            if (id_autoOpenMenu_Landroid_widget_OverScroller_II == IntPtr.Zero)
                id_autoOpenMenu_Landroid_widget_OverScroller_II = JNIEnv.GetMethodID(class_ref, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V");

            JValue* __args = stackalloc JValue[3];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);
            __args[2] = new JValue(p2);

            // The same virtual-or-nonvirtual choice as in AutoCloseMenu; the nonvirtual branch
            // looks up the method ID again on every call.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_autoOpenMenu_Landroid_widget_OverScroller_II, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "autoOpenMenu", "(Landroid/widget/OverScroller;II)V"), __args);
            GC.KeepAlive(p0);
        }

        static Delegate cb_checkXY_II;

        static Delegate GetCheckXY_IIHandler()
        {
            if (cb_checkXY_II == null)
                cb_checkXY_II = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, int, IntPtr>(n_CheckXY_II));
            return cb_checkXY_II;
        }

        /// <summary>
        /// The managed result is handed back as a new local JNI reference, which Java then owns. A
        /// null result converts to a zero handle.
        /// </summary>
        static IntPtr n_CheckXY_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            LeftHorizontalSwiper __this = Java.Lang.Object.GetObject<LeftHorizontalSwiper>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.CheckXY(p0, p1));
        }

        static IntPtr id_checkXY_II;

        [Register("checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;", "GetCheckXY_IIHandler")]
        public override unsafe Swiper.Checker CheckXY(int p0, int p1)
        {
            if (id_checkXY_II == IntPtr.Zero)
                id_checkXY_II = JNIEnv.GetMethodID(class_ref, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;");

            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);

            // TransferLocalRef lets the returned Checker wrapper take over the local reference
            // from the Java call, so it is released by the wrapper rather than left in the JNI
            // frame.
            if (GetType() == ThresholdType)
                return Java.Lang.Object.GetObject<Swiper.Checker>(JNIEnv.CallObjectMethod(Handle, id_checkXY_II, __args), JniHandleOwnership.TransferLocalRef);
            return Java.Lang.Object.GetObject<Swiper.Checker>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "checkXY", "(II)Lcom/teldazo/smrv/swiper/Swiper$Checker;"), __args), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_isClickOnContentView_Landroid_view_View_F;

        static Delegate GetIsClickOnContentView_Landroid_view_View_FHandler()
        {
            if (cb_isClickOnContentView_Landroid_view_View_F == null)
                cb_isClickOnContentView_Landroid_view_View_F = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, float, bool>(n_IsClickOnContentView_Landroid_view_View_F));
            return cb_isClickOnContentView_Landroid_view_View_F;
        }

        /// <summary>
        /// The float argument passes straight through, and the View is wrapped without taking
        /// ownership before the managed override is called.
        /// </summary>
        static bool n_IsClickOnContentView_Landroid_view_View_F(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
        {
            LeftHorizontalSwiper __this = Java.Lang.Object.GetObject<LeftHorizontalSwiper>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            View p0 = Java.Lang.Object.GetObject<View>(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.IsClickOnContentView(p0, p1);
        }

        static IntPtr id_isClickOnContentView_Landroid_view_View_F;

        [Register("isClickOnContentView", "(Landroid/view/View;F)Z", "GetIsClickOnContentView_Landroid_view_View_FHandler")]
        public override unsafe bool IsClickOnContentView(View p0, float p1)
        {
            if (id_isClickOnContentView_Landroid_view_View_F == IntPtr.Zero)
                id_isClickOnContentView_Landroid_view_View_F = JNIEnv.GetMethodID(class_ref, "isClickOnContentView", "(Landroid/view/View;F)Z");

            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(p0);
            __args[1] = new JValue(p1);

            // The result is stored before GC.KeepAlive so the View wrapper stays alive for the
            // whole of either call path.
            bool __ret;
            if (GetType() == ThresholdType)
                __ret = JNIEnv.CallBooleanMethod(Handle, id_isClickOnContentView_Landroid_view_View_F, __args);
            else
                __ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isClickOnContentView", "(Landroid/view/View;F)Z"), __args);
            GC.KeepAlive(p0);
            return __ret;
        }

        static Delegate cb_isMenuOpen_I;

        static Delegate GetIsMenuOpen_IHandler()
        {
            if (cb_isMenuOpen_I == null)
                cb_isMenuOpen_I = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, bool>(n_IsMenuOpen_I));
            return cb_isMenuOpen_I;
        }

        /// <summary>
        /// Forwards the int argument unchanged to the virtual IsMenuOpen, and the bool result
        /// returns to Java as a JNI boolean.
        /// </summary>
        static bool n_IsMenuOpen_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            LeftHorizontalSwiper __this = Java.Lang.Object.GetObject<LeftHorizontalSwiper>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsMenuOpen(p0);
        }

        static IntPtr id_isMenuOpen_I;

        [Register("isMenuOpen", "(I)Z", "GetIsMenuOpen_IHandler")]
        public override unsafe bool IsMenuOpen(int p0)
        {
            if (id_isMenuOpen_I == IntPtr.Zero)
                id_isMenuOpen_I = JNIEnv.GetMethodID(class_ref, "isMenuOpen", "(I)Z");

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);

            // No KeepAlive is needed here, because the only argument is an int copied by value
            // into __args.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_isMenuOpen_I, __args);
            return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isMenuOpen", "(I)Z"), __args);
        }

        static Delegate cb_isMenuOpenNotEqual_I;

        static Delegate GetIsMenuOpenNotEqual_IHandler()
        {
            if (cb_isMenuOpenNotEqual_I == null)
                cb_isMenuOpenNotEqual_I = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, bool>(n_IsMenuOpenNotEqual_I));
            return cb_isMenuOpenNotEqual_I;
        }

        /// <summary>
        /// Follows the same callback path as n_IsMenuOpen_I but dispatches to IsMenuOpenNotEqual.
        /// </summary>
        static bool n_IsMenuOpenNotEqual_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            LeftHorizontalSwiper __this = Java.Lang.Object.GetObject<LeftHorizontalSwiper>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsMenuOpenNotEqual(p0);
        }

        static IntPtr id_isMenuOpenNotEqual_I;

        [Register("isMenuOpenNotEqual", "(I)Z", "GetIsMenuOpenNotEqual_IHandler")]
        public override unsafe bool IsMenuOpenNotEqual(int p0)
        {
            if (id_isMenuOpenNotEqual_I == IntPtr.Zero)
                id_isMenuOpenNotEqual_I = JNIEnv.GetMethodID(class_ref, "isMenuOpenNotEqual", "(I)Z");

            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);

            // The method ID cached above is used only for the exact type. A subclass pays one
            // GetMethodID lookup per call on the nonvirtual branch.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_isMenuOpenNotEqual_I, __args);
            return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isMenuOpenNotEqual", "(I)Z"), __args);
        }
    }
}
