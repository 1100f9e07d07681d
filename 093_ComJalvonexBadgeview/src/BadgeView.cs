/*
 * Wraps a Java Android view class for .NET through JNI so managed code can create it, configure it
 * and read it back. The constructors create the Java object and attach its handle to this managed
 * peer. Each instance member looks up a JNI method ID once, caches it in a static field, and
 * invokes the Java method. Most of the setters return a BadgeView, so calls can be chained. Each
 * Java-visible method also has a static n_ callback and a Get…Handler factory, which let Java
 * calls reach managed overrides. All members share class_ref and the Threshold properties, which
 * decide between virtual and nonvirtual dispatch.
 */
using System;
using Android.Runtime;
using Android.Util;
using Android.Views;
using IOException = Java.IO.IOException;

namespace Com.Jalvonex.Badgeview {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']"
	[global::Android.Runtime.Register ("com/jalvonex/badgeview/BadgeView", DoNotGenerateAcw=true)]
	public class BadgeView : global::Android.Views.View {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/field[@name='SHAPE_CIRCLE']"
		[Register ("SHAPE_CIRCLE")]
		public const int ShapeCircle = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/field[@name='SHAPE_OVAL']"
		[Register ("SHAPE_OVAL")]
		public const int ShapeOval = 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/field[@name='SHAPE_RECTANGLE']"
		[Register ("SHAPE_RECTANGLE")]
		public const int ShapeRectangle = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/field[@name='SHAPE_SQUARE']"
		[Register ("SHAPE_SQUARE")]
		public const int ShapeSquare = 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/field[@name='SHAPTE_ROUND_RECTANGLE']"
		[Register ("SHAPTE_ROUND_RECTANGLE")]
		public const int ShapteRoundRectangle = 4;
		/// <summary>
		/// Cached JNI class reference. It starts as zero and is filled in by the first FindClass
		/// call made through class_ref. It is declared new so that it hides the View field of the
		/// same name, which keeps this class's Java type separate from its base's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class through FindClass, passing java_class_handle by ref. The lookup
		/// therefore runs only on first use, and later reads return the cached handle. Every method
		/// ID lookup in this class goes through this property.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/jalvonex/badgeview/BadgeView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose implementations the nonvirtual calls below target when the
		/// runtime object is a managed subclass. Such a subclass inherits this value rather than
		/// reporting its own Java type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper compares GetType() against this value. An exact match means the object is a
		/// plain BadgeView, so an ordinary virtual JNI call is correct. Any other value means a
		/// managed subclass, which gets the nonvirtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BadgeView); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed peer. The transfer value
		/// tells the base class whether to take over the given reference or leave it with the
		/// caller.
		/// </summary>
		protected BadgeView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the four-argument Java constructor. It is zero until the first BadgeView,
		/// not a subclass, is built with this overload.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/constructor[@name='BadgeView' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
		public unsafe BadgeView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2, int p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists and is attached, so
			// creating a second one here would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;II)V";
			// The arguments live on the stack only for this constructor call. The JValue order
			// must match the JNI signature in __id: Context, AttributeSet, int, int.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// A managed subclass has its own registered Java type, so the object is created from
			// GetType() rather than from class_ref. If this branch were skipped, the Java object
			// would be a plain BadgeView that knows nothing of the subclass overrides.
			if (GetType () != typeof (BadgeView)) {
				// Creation is split into two steps. The handle is attached to this peer first, and
				// the Java constructor runs second in FinishCreateInstance. Calls that the Java
				// constructor makes into overridden methods can therefore already find this
				// object. TransferLocalRef hands the local reference to SetHandle to own.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id, __args);
				return;
			}

			// The constructor ID is looked up lazily and stored in the static field, so only the
			// first plain BadgeView built with this overload pays for GetMethodID.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V");
			// This is the same two-step creation as in the subclass branch, but it targets
			// class_ref with the cached ID instead of the signature string.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II, __args);
		}

		/// <summary>
		/// Cache for the three-argument constructor's method ID. Only the exact-type path below
		/// sets it.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/constructor[@name='BadgeView' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe BadgeView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The early return protects an already attached Java object, just as in the
			// four-argument overload.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Subclasses build their own registered Java type from the signature string, so the
			// cached ID is neither needed nor set on that path.
			if (GetType () != typeof (BadgeView)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id, __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
		}

		/// <summary>
		/// Cache for the Context and AttributeSet constructor's method ID.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/constructor[@name='BadgeView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe BadgeView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a handle is already attached, nothing further is allocated.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Subclass instances are created from their own Java type so that Java dispatches
			// overridden methods back into managed code.
			if (GetType () != typeof (BadgeView)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id, __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
		}

		/// <summary>
		/// Cache for the Context-only constructor's method ID.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/constructor[@name='BadgeView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe BadgeView (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle ends construction here, before any JNI allocation happens.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Context;)V";
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// This branch mirrors the other constructors. The subclass type is used for creation,
			// and the handle is attached before the Java constructor runs.
			if (GetType () != typeof (BadgeView)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), __id, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, __id, __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Holds the JNI callback delegate for getBadgeCount once it is built. Keeping it in a
		/// static field means the same delegate is reused and stays reachable while Java may call
		/// it.
		/// </summary>
		static Delegate cb_getBadgeCount;
#pragma warning disable 0169
		static Delegate GetGetBadgeCountHandler ()
		{
			if (cb_getBadgeCount == null)
				cb_getBadgeCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBadgeCount);
			return cb_getBadgeCount;
		}

		/// <summary>
		/// Java calls this when the Java getBadgeCount is invoked on an object whose managed type
		/// overrides BadgeCount. DoNotTransfer leaves the this reference owned by the Java caller.
		/// </summary>
		static IntPtr n_GetBadgeCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is converted into a new Java string reference, and that reference
			// is what Java receives as the method's result.
			return JNIEnv.NewString (__this.BadgeCount);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID of the Java getBadgeCount method. A zero value means it has not been looked up
		/// yet.
		/// </summary>
		static IntPtr id_getBadgeCount;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='getBadgeCount' and count(parameter)=0]"
		public virtual unsafe string BadgeCount {
			// The attribute links the getter to the Java name, the signature and the handler
			// factory, so Java can call a managed override.
			[Register ("getBadgeCount", "()Ljava/lang/String;", "GetGetBadgeCountHandler")]
			get {
				if (id_getBadgeCount == IntPtr.Zero)
					id_getBadgeCount = JNIEnv.GetMethodID (class_ref, "getBadgeCount", "()Ljava/lang/String;");
				// For an exact BadgeView, a normal virtual call is used. For a subclass, a
				// nonvirtual call runs BadgeView's own Java code. Without that, a managed override
				// calling base.BadgeCount would be dispatched back into itself and never return.
				// The nonvirtual path looks the ID up on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getBadgeCount), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBadgeCount", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for the Java bind method.
		/// </summary>
		static Delegate cb_bind_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetBind_Landroid_view_View_Handler ()
		{
			if (cb_bind_Landroid_view_View_ == null)
				cb_bind_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Bind_Landroid_view_View_);
			return cb_bind_Landroid_view_View_;
		}

		/// <summary>
		/// Both object arguments are borrowed from the Java caller under DoNotTransfer. The result
		/// goes back through ToLocalJniHandle as a fresh local reference that Java owns.
		/// </summary>
		static IntPtr n_Bind_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.Bind (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for bind, whose Java signature takes a View and returns a BadgeView.
		/// </summary>
		static IntPtr id_bind_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("bind", "(Landroid/view/View;)Lcom/jalvonex/badgeview/BadgeView;", "GetBind_Landroid_view_View_Handler")]
		public virtual unsafe BadgeView Bind (global::Android.Views.View p0)
		{
			// The ID is fetched once and reused for exact-type calls.
			if (id_bind_Landroid_view_View_ == IntPtr.Zero)
				id_bind_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "bind", "(Landroid/view/View;)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			BadgeView __ret;
			// The returned Java reference is wrapped with TransferLocalRef, so GetObject takes
			// over the local reference instead of leaving it to leak. Subclasses go through the
			// nonvirtual call to avoid re-entering their own override.
			if (GetType () == ThresholdType)
				__ret = GetObject<BadgeView> (JNIEnv.CallObjectMethod (Handle, id_bind_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "bind", "(Landroid/view/View;)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for setBadgeBackground(int).
		/// </summary>
		static Delegate cb_setBadgeBackground_I;
#pragma warning disable 0169
		static Delegate GetSetBadgeBackground_IHandler ()
		{
			if (cb_setBadgeBackground_I == null)
				cb_setBadgeBackground_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetBadgeBackground_I);
			return cb_setBadgeBackground_I;
		}

		/// <summary>
		/// Java's int arrives as a plain C# int, so no conversion is needed before the managed
		/// method is called.
		/// </summary>
		static IntPtr n_SetBadgeBackground_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetBadgeBackground (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setBadgeBackground with the int signature.
		/// </summary>
		static IntPtr id_setBadgeBackground_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setBadgeBackground' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBadgeBackground", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetBadgeBackground_IHandler")]
		public virtual unsafe BadgeView SetBadgeBackground (int p0)
		{
			if (id_setBadgeBackground_I == IntPtr.Zero)
				id_setBadgeBackground_I = JNIEnv.GetMethodID (class_ref, "setBadgeBackground", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int is passed unchanged in a single JValue. Exact types dispatch virtually;
			// subclasses call the BadgeView implementation directly.
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setBadgeBackground_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBadgeBackground", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for the int overload of setBadgeCount. The string overload
		/// keeps a separate delegate.
		/// </summary>
		static Delegate cb_setBadgeCount_I;
#pragma warning disable 0169
		static Delegate GetSetBadgeCount_IHandler ()
		{
			if (cb_setBadgeCount_I == null)
				cb_setBadgeCount_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetBadgeCount_I);
			return cb_setBadgeCount_I;
		}

		/// <summary>
		/// The int argument is passed straight through to the managed SetBadgeCount(int), which
		/// overload resolution picks over the string version.
		/// </summary>
		static IntPtr n_SetBadgeCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetBadgeCount (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Two Java setBadgeCount overloads exist. They differ only in signature, so each keeps its
		/// own ID field; one shared field would return the wrong method.
		/// </summary>
		static IntPtr id_setBadgeCount_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setBadgeCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBadgeCount", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetBadgeCount_IHandler")]
		public virtual unsafe BadgeView SetBadgeCount (int p0)
		{
			if (id_setBadgeCount_I == IntPtr.Zero)
				id_setBadgeCount_I = JNIEnv.GetMethodID (class_ref, "setBadgeCount", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Dispatch follows the same exact-type test as the other setters. The int is passed to
			// Java unchanged.
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setBadgeCount_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBadgeCount", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for the string overload of setBadgeCount.
		/// </summary>
		static Delegate cb_setBadgeCount_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetBadgeCount_Ljava_lang_String_Handler ()
		{
			if (cb_setBadgeCount_Ljava_lang_String_ == null)
				cb_setBadgeCount_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBadgeCount_Ljava_lang_String_);
			return cb_setBadgeCount_Ljava_lang_String_;
		}

		static IntPtr n_SetBadgeCount_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string without taking ownership of the
			// caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetBadgeCount (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setBadgeCount with a java.lang.String parameter.
		/// </summary>
		static IntPtr id_setBadgeCount_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setBadgeCount' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setBadgeCount", "(Ljava/lang/String;)Lcom/jalvonex/badgeview/BadgeView;", "GetSetBadgeCount_Ljava_lang_String_Handler")]
		public virtual unsafe BadgeView SetBadgeCount (string p0)
		{
			if (id_setBadgeCount_Ljava_lang_String_ == IntPtr.Zero)
				id_setBadgeCount_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setBadgeCount", "(Ljava/lang/String;)Lcom/jalvonex/badgeview/BadgeView;");
			// A new Java string reference is created from the managed argument. The finally block
			// below releases it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try block makes sure the local string reference is freed even when the JNI call
			// or the wrapping of its result throws.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				BadgeView __ret;
				if (GetType () == ThresholdType)
					__ret = GetObject<BadgeView> (JNIEnv.CallObjectMethod (Handle, id_setBadgeCount_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBadgeCount", "(Ljava/lang/String;)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleting the local reference right away keeps repeated calls from using up the
				// JNI local reference table. Java keeps its own reference if it stores the string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for setBadgeGravity(int).
		/// </summary>
		static Delegate cb_setBadgeGravity_I;
#pragma warning disable 0169
		static Delegate GetSetBadgeGravity_IHandler ()
		{
			if (cb_setBadgeGravity_I == null)
				cb_setBadgeGravity_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetBadgeGravity_I);
			return cb_setBadgeGravity_I;
		}

		static IntPtr n_SetBadgeGravity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetBadgeGravity (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setBadgeGravity.
		/// </summary>
		static IntPtr id_setBadgeGravity_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setBadgeGravity' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setBadgeGravity", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetBadgeGravity_IHandler")]
		public virtual unsafe BadgeView SetBadgeGravity (int p0)
		{
			if (id_setBadgeGravity_I == IntPtr.Zero)
				id_setBadgeGravity_I = JNIEnv.GetMethodID (class_ref, "setBadgeGravity", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The single int argument is forwarded unchanged, and the Java return value is wrapped
			// as a BadgeView.
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setBadgeGravity_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBadgeGravity", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setHeight(int).
		/// </summary>
		static Delegate cb_setHeight_I;
#pragma warning disable 0169
		static Delegate GetSetHeight_IHandler ()
		{
			if (cb_setHeight_I == null)
				cb_setHeight_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetHeight_I);
			return cb_setHeight_I;
		}

		static IntPtr n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetHeight (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setHeight with the (I) signature, which returns a BadgeView.
		/// </summary>
		static IntPtr id_setHeight_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setHeight", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetHeight_IHandler")]
		public virtual unsafe BadgeView SetHeight (int p0)
		{
			if (id_setHeight_I == IntPtr.Zero)
				id_setHeight_I = JNIEnv.GetMethodID (class_ref, "setHeight", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A subclass receives the BadgeView Java implementation through the nonvirtual call,
			// resolved against ThresholdClass on every call.
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setHeight_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHeight", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for the four-int setMargin.
		/// </summary>
		static Delegate cb_setMargin_IIII;
#pragma warning disable 0169
		static Delegate GetSetMargin_IIIIHandler ()
		{
			if (cb_setMargin_IIII == null)
				cb_setMargin_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, IntPtr>) n_SetMargin_IIII);
			return cb_setMargin_IIII;
		}

		/// <summary>
		/// The four ints from Java are passed to SetMargin in their original order.
		/// </summary>
		static IntPtr n_SetMargin_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetMargin (p0, p1, p2, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setMargin. The Obsolete attribute on the method makes the C# compiler warn
		/// at every call site.
		/// </summary>
		static IntPtr id_setMargin_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setMargin' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setMargin", "(IIII)Lcom/jalvonex/badgeview/BadgeView;", "GetSetMargin_IIIIHandler")]
		[global::System.Obsolete ("deprecated")]
		public virtual unsafe BadgeView SetMargin (int p0, int p1, int p2, int p3)
		{
			if (id_setMargin_IIII == IntPtr.Zero)
				id_setMargin_IIII = JNIEnv.GetMethodID (class_ref, "setMargin", "(IIII)Lcom/jalvonex/badgeview/BadgeView;");
			// The four JValue slots must follow the JNI signature (IIII) in order, from p0 to p3.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setMargin_IIII, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMargin", "(IIII)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setShape(int).
		/// </summary>
		static Delegate cb_setShape_I;
#pragma warning disable 0169
		static Delegate GetSetShape_IHandler ()
		{
			if (cb_setShape_I == null)
				cb_setShape_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetShape_I);
			return cb_setShape_I;
		}

		static IntPtr n_SetShape_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetShape (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setShape.
		/// </summary>
		static IntPtr id_setShape_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setShape' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setShape", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetShape_IHandler")]
		public virtual unsafe BadgeView SetShape (int p0)
		{
			if (id_setShape_I == IntPtr.Zero)
				id_setShape_I = JNIEnv.GetMethodID (class_ref, "setShape", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The int is forwarded to Java as given. Nothing here checks it against the Shape
			// constants declared above.
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setShape_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShape", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setSpace(int, int).
		/// </summary>
		static Delegate cb_setSpace_II;
#pragma warning disable 0169
		static Delegate GetSetSpace_IIHandler ()
		{
			if (cb_setSpace_II == null)
				cb_setSpace_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_SetSpace_II);
			return cb_setSpace_II;
		}

		static IntPtr n_SetSpace_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetSpace (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setSpace with two int parameters.
		/// </summary>
		static IntPtr id_setSpace_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setSpace' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setSpace", "(II)Lcom/jalvonex/badgeview/BadgeView;", "GetSetSpace_IIHandler")]
		public virtual unsafe BadgeView SetSpace (int p0, int p1)
		{
			if (id_setSpace_II == IntPtr.Zero)
				id_setSpace_II = JNIEnv.GetMethodID (class_ref, "setSpace", "(II)Lcom/jalvonex/badgeview/BadgeView;");
			// The two values fill the JValue array in parameter order, matching the (II)
			// signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setSpace_II, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSpace", "(II)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setTextColor(int).
		/// </summary>
		static Delegate cb_setTextColor_I;
#pragma warning disable 0169
		static Delegate GetSetTextColor_IHandler ()
		{
			if (cb_setTextColor_I == null)
				cb_setTextColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetTextColor_I);
			return cb_setTextColor_I;
		}

		static IntPtr n_SetTextColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetTextColor (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setTextColor. Its int argument reaches Java unchanged.
		/// </summary>
		static IntPtr id_setTextColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setTextColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextColor", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetTextColor_IHandler")]
		public virtual unsafe BadgeView SetTextColor (int p0)
		{
			if (id_setTextColor_I == IntPtr.Zero)
				id_setTextColor_I = JNIEnv.GetMethodID (class_ref, "setTextColor", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setTextColor_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextColor", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setTextSize(int).
		/// </summary>
		static Delegate cb_setTextSize_I;
#pragma warning disable 0169
		static Delegate GetSetTextSize_IHandler ()
		{
			if (cb_setTextSize_I == null)
				cb_setTextSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetTextSize_I);
			return cb_setTextSize_I;
		}

		static IntPtr n_SetTextSize_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetTextSize (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setTextSize.
		/// </summary>
		static IntPtr id_setTextSize_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setTextSize' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTextSize", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetTextSize_IHandler")]
		public virtual unsafe BadgeView SetTextSize (int p0)
		{
			if (id_setTextSize_I == IntPtr.Zero)
				id_setTextSize_I = JNIEnv.GetMethodID (class_ref, "setTextSize", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setTextSize_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextSize", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setWidth(int).
		/// </summary>
		static Delegate cb_setWidth_I;
#pragma warning disable 0169
		static Delegate GetSetWidth_IHandler ()
		{
			if (cb_setWidth_I == null)
				cb_setWidth_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetWidth_I);
			return cb_setWidth_I;
		}

		static IntPtr n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetWidth (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setWidth.
		/// </summary>
		static IntPtr id_setWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setWidth", "(I)Lcom/jalvonex/badgeview/BadgeView;", "GetSetWidth_IHandler")]
		public virtual unsafe BadgeView SetWidth (int p0)
		{
			if (id_setWidth_I == IntPtr.Zero)
				id_setWidth_I = JNIEnv.GetMethodID (class_ref, "setWidth", "(I)Lcom/jalvonex/badgeview/BadgeView;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setWidth_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWidth", "(I)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for setWidthAndHeight(int, int).
		/// </summary>
		static Delegate cb_setWidthAndHeight_II;
#pragma warning disable 0169
		static Delegate GetSetWidthAndHeight_IIHandler ()
		{
			if (cb_setWidthAndHeight_II == null)
				cb_setWidthAndHeight_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_SetWidthAndHeight_II);
			return cb_setWidthAndHeight_II;
		}

		/// <summary>
		/// The two ints arrive from Java in order and are passed on in that order.
		/// </summary>
		static IntPtr n_SetWidthAndHeight_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BadgeView __ret = __this.SetWidthAndHeight (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setWidthAndHeight. It is separate from the single-value setWidth and
		/// setHeight IDs.
		/// </summary>
		static IntPtr id_setWidthAndHeight_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='setWidthAndHeight' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setWidthAndHeight", "(II)Lcom/jalvonex/badgeview/BadgeView;", "GetSetWidthAndHeight_IIHandler")]
		public virtual unsafe BadgeView SetWidthAndHeight (int p0, int p1)
		{
			if (id_setWidthAndHeight_II == IntPtr.Zero)
				id_setWidthAndHeight_II = JNIEnv.GetMethodID (class_ref, "setWidthAndHeight", "(II)Lcom/jalvonex/badgeview/BadgeView;");
			// p0 goes into the first JValue slot and p1 into the second, matching the (II)
			// signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			if (GetType () == ThresholdType)
				return GetObject<BadgeView> (JNIEnv.CallObjectMethod  (Handle, id_setWidthAndHeight_II, __args), JniHandleOwnership.TransferLocalRef);
			else
				return GetObject<BadgeView> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWidthAndHeight", "(II)Lcom/jalvonex/badgeview/BadgeView;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate for unbind, whose Java signature returns a boolean.
		/// </summary>
		static Delegate cb_unbind;
#pragma warning disable 0169
		static Delegate GetUnbindHandler ()
		{
			if (cb_unbind == null)
				cb_unbind = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Unbind);
			return cb_unbind;
		}

		/// <summary>
		/// The managed result is returned directly as a bool, so no JNI reference is created or
		/// freed on this path.
		/// </summary>
		static bool n_Unbind (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<BadgeView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Unbind ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for unbind, signature ()Z.
		/// </summary>
		static IntPtr id_unbind;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvonex.badgeview']/class[@name='BadgeView']/method[@name='unbind' and count(parameter)=0]"
		[Register ("unbind", "()Z", "GetUnbindHandler")]
		public virtual unsafe bool Unbind ()
		{
			if (id_unbind == IntPtr.Zero)
				id_unbind = JNIEnv.GetMethodID (class_ref, "unbind", "()Z");
			// The Java boolean is read directly through the boolean call variants. Unlike the
			// setters, unbind returns no object, so nothing needs to be wrapped or released.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_unbind);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unbind", "()Z"));
		}

	}
}
