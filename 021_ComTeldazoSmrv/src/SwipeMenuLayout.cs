/*
 * Exposes a Java swipe-menu FrameLayout to C# through JNI. Each protected property reads or writes
 * one Java field directly. Each public method forwards to the Java method with the same role.
 * Static n_ callbacks let Java reach managed overrides. Field IDs and method IDs are looked up on
 * first use and cached in static fields resolved against class_ref, which caches the class handle
 * itself. Each call chooses virtual or nonvirtual dispatch by comparing the runtime type with
 * ThresholdType. The swipe events share two weakly held listener implementors, installed through
 * SetSwipeFractionListener and SetSwipeListener and cleared with null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Teldazo.Smrv {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']"
	[global::Android.Runtime.Register ("com/teldazo/smrv/SwipeMenuLayout", DoNotGenerateAcw=true)]
	public abstract partial class SwipeMenuLayout : global::Android.Widget.FrameLayout {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='DEFAULT_AUTO_OPEN_PERCENT']"
		[Register ("DEFAULT_AUTO_OPEN_PERCENT")]
		public const float DefaultAutoOpenPercent = 0.5f;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='DEFAULT_SCROLLER_DURATION']"
		[Register ("DEFAULT_SCROLLER_DURATION")]
		public const int DefaultScrollerDuration = 250;

		/// <summary>
		/// Cached JNI field IDs, one per wrapped Java field. IntPtr.Zero means the ID has not been
		/// resolved yet, and each property accessor resolves its own ID on first get or set. A
		/// field ID stays valid while the class is loaded, so one lookup serves every instance. If
		/// two threads race the first lookup, both store the same ID.
		/// </summary>
		static IntPtr mAutoOpenPercent_jfieldId;
		static IntPtr mBeginSwiper_jfieldId;
		static IntPtr mContentView_jfieldId;
		static IntPtr mCurrentSwiper_jfieldId;
		static IntPtr mDecimalFormat_jfieldId;
		static IntPtr mDownX_jfieldId;
		static IntPtr mDownY_jfieldId;
		static IntPtr mDragging_jfieldId;
		static IntPtr mEndSwiper_jfieldId;
		static IntPtr mInterpolator_jfieldId;
		static IntPtr mLastX_jfieldId;
		static IntPtr mLastY_jfieldId;
		static IntPtr mScaledMaximumFlingVelocity_jfieldId;
		static IntPtr mScaledMinimumFlingVelocity_jfieldId;
		static IntPtr mScaledTouchSlop_jfieldId;
		static IntPtr mScroller_jfieldId;
		static IntPtr mScrollerDuration_jfieldId;
		static IntPtr mSwipeFractionListener_jfieldId;
		static IntPtr mSwipeSwitchListener_jfieldId;
		static IntPtr mVelocityTracker_jfieldId;
		static IntPtr shouldResetSwiper_jfieldId;

		/// <summary>
		/// Class handle that class_ref fills through JNIEnv.FindClass. It is kept in a field so the
		/// lookup runs only while this is still IntPtr.Zero. It is internal so other code in the
		/// assembly can reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Constructor method IDs, one per Java constructor descriptor. Each is resolved only on
		/// the constructor path where the runtime type is exactly SwipeMenuLayout.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		/// <summary>
		/// Each cb_ field holds the delegate handed to JNI for one overridable Java method and is
		/// built once by its Get...Handler method. Storing it in a static field keeps it reachable
		/// while native code may call through it. The paired id_ field caches the method ID used
		/// when managed code calls into Java.
		/// </summary>
		static Delegate cb_isSwipeEnable;
		static Delegate cb_setSwipeEnable_Z;
		static IntPtr id_isSwipeEnable;
		static IntPtr id_setSwipeEnable_Z;
		static Delegate cb_init;
		static IntPtr id_init;
		static Delegate cb_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_;
		static IntPtr id_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_;
		static Delegate cb_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_;
		static IntPtr id_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_;
		static Delegate cb_smoothCloseBeginMenu;
		static IntPtr id_smoothCloseBeginMenu;
		static Delegate cb_smoothCloseEndMenu;
		static IntPtr id_smoothCloseEndMenu;
		static Delegate cb_smoothCloseMenu;
		static IntPtr id_smoothCloseMenu;
		/// <summary>
		/// Only a callback is kept for the int overloads. They are abstract here, so this class
		/// never calls them through JNI and caches no method ID for them.
		/// </summary>
		static Delegate cb_smoothCloseMenu_I;
		static Delegate cb_smoothOpenBeginMenu;
		static IntPtr id_smoothOpenBeginMenu;
		static Delegate cb_smoothOpenEndMenu;
		static IntPtr id_smoothOpenEndMenu;
		static Delegate cb_smoothOpenMenu;
		static IntPtr id_smoothOpenMenu;
		static Delegate cb_smoothOpenMenu_I;
		/// <summary>
		/// Weak references to the listener implementors behind the events at the end of the class.
		/// The two fraction events share the first implementor and the four open and close events
		/// share the second. Being weak, these fields do not keep an implementor alive by
		/// themselves.
		/// </summary>
		WeakReference weak_implementor_SetSwipeFractionListener;
		WeakReference weak_implementor_SetSwipeListener;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mAutoOpenPercent']"
		[Register ("mAutoOpenPercent")]
		protected float MAutoOpenPercent {
			// Reads the Java float field on this object's handle. "F" is the JNI descriptor for
			// float. If it did not match the Java declaration, the field lookup would fail.
			get {
				// Lazy resolution: only the first access to this field pays for GetFieldID, and
				// later gets and sets reuse the cached ID.
				if (mAutoOpenPercent_jfieldId == IntPtr.Zero)
					mAutoOpenPercent_jfieldId = JNIEnv.GetFieldID (class_ref, "mAutoOpenPercent", "F");
				return JNIEnv.GetFloatField (Handle, mAutoOpenPercent_jfieldId);
			}
			// Writes go straight into the Java object, so Java code sees the new value on its next
			// read. No copy is kept on the managed side.
			set {
				if (mAutoOpenPercent_jfieldId == IntPtr.Zero)
					mAutoOpenPercent_jfieldId = JNIEnv.GetFieldID (class_ref, "mAutoOpenPercent", "F");
				JNIEnv.SetField (Handle, mAutoOpenPercent_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mBeginSwiper']"
		[Register ("mBeginSwiper")]
		protected global::Com.Teldazo.Smrv.Swiper.Swiper MBeginSwiper {
			// GetObjectField returns a new JNI local reference. GetObject with TransferLocalRef
			// takes that reference over and returns a managed wrapper for the Java Swiper, so the
			// caller has no local reference to release.
			get {
				if (mBeginSwiper_jfieldId == IntPtr.Zero)
					mBeginSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "mBeginSwiper", "Lcom/teldazo/smrv/swiper/Swiper;");
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (JNIEnv.GetObjectField (Handle, mBeginSwiper_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			// The managed value becomes a temporary local reference only for the SetField call.
			// The Java field then holds its own reference to the object. The finally block deletes
			// the temporary reference even when SetField throws, which keeps the local reference
			// table from filling up.
			set {
				if (mBeginSwiper_jfieldId == IntPtr.Zero)
					mBeginSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "mBeginSwiper", "Lcom/teldazo/smrv/swiper/Swiper;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mBeginSwiper_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mContentView']"
		[Register ("mContentView")]
		protected global::Android.Views.View MContentView {
			// Same ownership pattern as MBeginSwiper. Each get performs a fresh JNI read, so two
			// reads can return different views if Java reassigns the field in between.
			get {
				if (mContentView_jfieldId == IntPtr.Zero)
					mContentView_jfieldId = JNIEnv.GetFieldID (class_ref, "mContentView", "Landroid/view/View;");
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.GetObjectField (Handle, mContentView_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mContentView_jfieldId == IntPtr.Zero)
					mContentView_jfieldId = JNIEnv.GetFieldID (class_ref, "mContentView", "Landroid/view/View;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mContentView_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mCurrentSwiper']"
		[Register ("mCurrentSwiper")]
		protected global::Com.Teldazo.Smrv.Swiper.Swiper MCurrentSwiper {
			// Each access crosses JNI again. Code that uses the current swiper several times in a
			// row can keep the result in a local instead of reading the field repeatedly.
			get {
				if (mCurrentSwiper_jfieldId == IntPtr.Zero)
					mCurrentSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentSwiper", "Lcom/teldazo/smrv/swiper/Swiper;");
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (JNIEnv.GetObjectField (Handle, mCurrentSwiper_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mCurrentSwiper_jfieldId == IntPtr.Zero)
					mCurrentSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentSwiper", "Lcom/teldazo/smrv/swiper/Swiper;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mCurrentSwiper_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mDecimalFormat']"
		[Register ("mDecimalFormat")]
		protected global::Java.Text.NumberFormat MDecimalFormat {
			// The descriptor names java.text.NumberFormat, so the field accepts any subclass
			// instance, and the returned wrapper is typed as NumberFormat.
			get {
				if (mDecimalFormat_jfieldId == IntPtr.Zero)
					mDecimalFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "mDecimalFormat", "Ljava/text/NumberFormat;");
				return global::Java.Lang.Object.GetObject<global::Java.Text.NumberFormat> (JNIEnv.GetObjectField (Handle, mDecimalFormat_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mDecimalFormat_jfieldId == IntPtr.Zero)
					mDecimalFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "mDecimalFormat", "Ljava/text/NumberFormat;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mDecimalFormat_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mDownX']"
		[Register ("mDownX")]
		protected int MDownX {
			// "I" is the JNI descriptor for a 32-bit int; GetIntField and the int SetField
			// overload must match it.
			get {
				if (mDownX_jfieldId == IntPtr.Zero)
					mDownX_jfieldId = JNIEnv.GetFieldID (class_ref, "mDownX", "I");
				return JNIEnv.GetIntField (Handle, mDownX_jfieldId);
			}
			set {
				if (mDownX_jfieldId == IntPtr.Zero)
					mDownX_jfieldId = JNIEnv.GetFieldID (class_ref, "mDownX", "I");
				JNIEnv.SetField (Handle, mDownX_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mDownY']"
		[Register ("mDownY")]
		protected int MDownY {
			// Same int field pattern as MDownX, against its own cached ID.
			get {
				if (mDownY_jfieldId == IntPtr.Zero)
					mDownY_jfieldId = JNIEnv.GetFieldID (class_ref, "mDownY", "I");
				return JNIEnv.GetIntField (Handle, mDownY_jfieldId);
			}
			set {
				if (mDownY_jfieldId == IntPtr.Zero)
					mDownY_jfieldId = JNIEnv.GetFieldID (class_ref, "mDownY", "I");
				JNIEnv.SetField (Handle, mDownY_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mDragging']"
		[Register ("mDragging")]
		protected bool MDragging {
			// "Z" is the JNI descriptor for boolean; GetBooleanField converts the jboolean to a C#
			// bool.
			get {
				if (mDragging_jfieldId == IntPtr.Zero)
					mDragging_jfieldId = JNIEnv.GetFieldID (class_ref, "mDragging", "Z");
				return JNIEnv.GetBooleanField (Handle, mDragging_jfieldId);
			}
			set {
				if (mDragging_jfieldId == IntPtr.Zero)
					mDragging_jfieldId = JNIEnv.GetFieldID (class_ref, "mDragging", "Z");
				JNIEnv.SetField (Handle, mDragging_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mEndSwiper']"
		[Register ("mEndSwiper")]
		protected global::Com.Teldazo.Smrv.Swiper.Swiper MEndSwiper {
			// Same Swiper descriptor and ownership handling as MBeginSwiper, with its own cached
			// field ID.
			get {
				if (mEndSwiper_jfieldId == IntPtr.Zero)
					mEndSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "mEndSwiper", "Lcom/teldazo/smrv/swiper/Swiper;");
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Swiper.Swiper> (JNIEnv.GetObjectField (Handle, mEndSwiper_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mEndSwiper_jfieldId == IntPtr.Zero)
					mEndSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "mEndSwiper", "Lcom/teldazo/smrv/swiper/Swiper;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mEndSwiper_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mInterpolator']"
		[Register ("mInterpolator")]
		protected global::Android.Views.Animations.IInterpolator MInterpolator {
			get {
				if (mInterpolator_jfieldId == IntPtr.Zero)
					mInterpolator_jfieldId = JNIEnv.GetFieldID (class_ref, "mInterpolator", "Landroid/view/animation/Interpolator;");
				// The field is declared with an interface type, so GetObject returns an
				// IInterpolator wrapper for whatever Java class implements it.
				return global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (JNIEnv.GetObjectField (Handle, mInterpolator_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mInterpolator_jfieldId == IntPtr.Zero)
					mInterpolator_jfieldId = JNIEnv.GetFieldID (class_ref, "mInterpolator", "Landroid/view/animation/Interpolator;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mInterpolator_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mLastX']"
		[Register ("mLastX")]
		protected int MLastX {
			// Int field read and written through the same lazy-ID pattern as MDownX.
			get {
				if (mLastX_jfieldId == IntPtr.Zero)
					mLastX_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastX", "I");
				return JNIEnv.GetIntField (Handle, mLastX_jfieldId);
			}
			set {
				if (mLastX_jfieldId == IntPtr.Zero)
					mLastX_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastX", "I");
				JNIEnv.SetField (Handle, mLastX_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mLastY']"
		[Register ("mLastY")]
		protected int MLastY {
			get {
				if (mLastY_jfieldId == IntPtr.Zero)
					mLastY_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastY", "I");
				return JNIEnv.GetIntField (Handle, mLastY_jfieldId);
			}
			set {
				if (mLastY_jfieldId == IntPtr.Zero)
					mLastY_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastY", "I");
				JNIEnv.SetField (Handle, mLastY_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mScaledMaximumFlingVelocity']"
		[Register ("mScaledMaximumFlingVelocity")]
		protected int MScaledMaximumFlingVelocity {
			// Int field; like every accessor here, it only moves the value across JNI and applies
			// no range check.
			get {
				if (mScaledMaximumFlingVelocity_jfieldId == IntPtr.Zero)
					mScaledMaximumFlingVelocity_jfieldId = JNIEnv.GetFieldID (class_ref, "mScaledMaximumFlingVelocity", "I");
				return JNIEnv.GetIntField (Handle, mScaledMaximumFlingVelocity_jfieldId);
			}
			set {
				if (mScaledMaximumFlingVelocity_jfieldId == IntPtr.Zero)
					mScaledMaximumFlingVelocity_jfieldId = JNIEnv.GetFieldID (class_ref, "mScaledMaximumFlingVelocity", "I");
				JNIEnv.SetField (Handle, mScaledMaximumFlingVelocity_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mScaledMinimumFlingVelocity']"
		[Register ("mScaledMinimumFlingVelocity")]
		protected int MScaledMinimumFlingVelocity {
			// Same int field handling as MScaledMaximumFlingVelocity.
			get {
				if (mScaledMinimumFlingVelocity_jfieldId == IntPtr.Zero)
					mScaledMinimumFlingVelocity_jfieldId = JNIEnv.GetFieldID (class_ref, "mScaledMinimumFlingVelocity", "I");
				return JNIEnv.GetIntField (Handle, mScaledMinimumFlingVelocity_jfieldId);
			}
			set {
				if (mScaledMinimumFlingVelocity_jfieldId == IntPtr.Zero)
					mScaledMinimumFlingVelocity_jfieldId = JNIEnv.GetFieldID (class_ref, "mScaledMinimumFlingVelocity", "I");
				JNIEnv.SetField (Handle, mScaledMinimumFlingVelocity_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mScaledTouchSlop']"
		[Register ("mScaledTouchSlop")]
		protected int MScaledTouchSlop {
			// Same int field handling; the value is whatever the Java object last stored.
			get {
				if (mScaledTouchSlop_jfieldId == IntPtr.Zero)
					mScaledTouchSlop_jfieldId = JNIEnv.GetFieldID (class_ref, "mScaledTouchSlop", "I");
				return JNIEnv.GetIntField (Handle, mScaledTouchSlop_jfieldId);
			}
			set {
				if (mScaledTouchSlop_jfieldId == IntPtr.Zero)
					mScaledTouchSlop_jfieldId = JNIEnv.GetFieldID (class_ref, "mScaledTouchSlop", "I");
				JNIEnv.SetField (Handle, mScaledTouchSlop_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mScroller']"
		[Register ("mScroller")]
		protected global::Android.Widget.OverScroller MScroller {
			// Returns a wrapper over the Java OverScroller currently held by the layout, using the
			// same TransferLocalRef ownership as the other object fields.
			get {
				if (mScroller_jfieldId == IntPtr.Zero)
					mScroller_jfieldId = JNIEnv.GetFieldID (class_ref, "mScroller", "Landroid/widget/OverScroller;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.OverScroller> (JNIEnv.GetObjectField (Handle, mScroller_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mScroller_jfieldId == IntPtr.Zero)
					mScroller_jfieldId = JNIEnv.GetFieldID (class_ref, "mScroller", "Landroid/widget/OverScroller;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mScroller_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mScrollerDuration']"
		[Register ("mScrollerDuration")]
		protected int MScrollerDuration {
			// Int field; DefaultScrollerDuration above is a separate constant, and nothing in this
			// property falls back to it.
			get {
				if (mScrollerDuration_jfieldId == IntPtr.Zero)
					mScrollerDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollerDuration", "I");
				return JNIEnv.GetIntField (Handle, mScrollerDuration_jfieldId);
			}
			set {
				if (mScrollerDuration_jfieldId == IntPtr.Zero)
					mScrollerDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollerDuration", "I");
				JNIEnv.SetField (Handle, mScrollerDuration_jfieldId, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mSwipeFractionListener']"
		[Register ("mSwipeFractionListener")]
		protected global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener MSwipeFractionListener {
			get {
				if (mSwipeFractionListener_jfieldId == IntPtr.Zero)
					mSwipeFractionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mSwipeFractionListener", "Lcom/teldazo/smrv/listener/SwipeFractionListener;");
				// Reads the field directly, so the value reflects whatever Java last stored there.
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener> (JNIEnv.GetObjectField (Handle, mSwipeFractionListener_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			// This setter writes the field and does not call setSwipeFractionListener, so it skips
			// whatever that method does. It also leaves weak_implementor_SetSwipeFractionListener
			// unchanged.
			set {
				if (mSwipeFractionListener_jfieldId == IntPtr.Zero)
					mSwipeFractionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mSwipeFractionListener", "Lcom/teldazo/smrv/listener/SwipeFractionListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mSwipeFractionListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mSwipeSwitchListener']"
		[Register ("mSwipeSwitchListener")]
		protected global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener MSwipeSwitchListener {
			get {
				if (mSwipeSwitchListener_jfieldId == IntPtr.Zero)
					mSwipeSwitchListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mSwipeSwitchListener", "Lcom/teldazo/smrv/listener/SwipeSwitchListener;");
				// Interface-typed field read through the same ownership handling as
				// MSwipeFractionListener.
				return global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener> (JNIEnv.GetObjectField (Handle, mSwipeSwitchListener_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			// Direct field write, bypassing setSwipeListener and the event implementor tracked in
			// weak_implementor_SetSwipeListener.
			set {
				if (mSwipeSwitchListener_jfieldId == IntPtr.Zero)
					mSwipeSwitchListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mSwipeSwitchListener", "Lcom/teldazo/smrv/listener/SwipeSwitchListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mSwipeSwitchListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='mVelocityTracker']"
		[Register ("mVelocityTracker")]
		protected global::Android.Views.VelocityTracker MVelocityTracker {
			get {
				if (mVelocityTracker_jfieldId == IntPtr.Zero)
					mVelocityTracker_jfieldId = JNIEnv.GetFieldID (class_ref, "mVelocityTracker", "Landroid/view/VelocityTracker;");
				// Wrapper around the Java VelocityTracker object held in the field at the moment
				// of the read.
				return global::Java.Lang.Object.GetObject<global::Android.Views.VelocityTracker> (JNIEnv.GetObjectField (Handle, mVelocityTracker_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mVelocityTracker_jfieldId == IntPtr.Zero)
					mVelocityTracker_jfieldId = JNIEnv.GetFieldID (class_ref, "mVelocityTracker", "Landroid/view/VelocityTracker;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mVelocityTracker_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/field[@name='shouldResetSwiper']"
		[Register ("shouldResetSwiper")]
		protected bool ShouldResetSwiper {
			// Boolean field ("Z") with the same lazy-ID access as MDragging.
			get {
				if (shouldResetSwiper_jfieldId == IntPtr.Zero)
					shouldResetSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "shouldResetSwiper", "Z");
				return JNIEnv.GetBooleanField (Handle, shouldResetSwiper_jfieldId);
			}
			set {
				if (shouldResetSwiper_jfieldId == IntPtr.Zero)
					shouldResetSwiper_jfieldId = JNIEnv.GetFieldID (class_ref, "shouldResetSwiper", "Z");
				JNIEnv.SetField (Handle, shouldResetSwiper_jfieldId, value);
			}
		}

		/// <summary>
		/// Looks up the Java class by its JNI name. The ref argument lets FindClass store the
		/// handle in java_class_handle the first time and return the stored handle afterwards.
		/// Every field and method ID in this class is resolved against this value.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/teldazo/smrv/SwipeMenuLayout", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementations the nonvirtual calls below run.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every method: equality selects a virtual call, anything else
		/// a nonvirtual call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SwipeMenuLayout); }
		}

		/// <summary>
		/// Used when a Java object already exists and only its managed peer is needed. transfer
		/// tells the base wrapper whether it takes ownership of javaReference.
		/// </summary>
		protected SwipeMenuLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/constructor[@name='SwipeMenuLayout' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SwipeMenuLayout (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so a non-zero Handle here means a Java
			// object is already bound to this peer. A second object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// The argument array lives on the stack and is valid only for the JNI calls in this
			// constructor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass, the Java object is created from the Java type that matches
			// GetType(), found through the descriptor string, so Java runs that type's constructor
			// rather than this class's.
			if (GetType () != typeof (SwipeMenuLayout)) {
				// Creation is split in two. SetHandle binds the new object to this wrapper before
				// FinishCreateInstance runs the Java constructor body. Any call that constructor
				// makes into an overridden method can therefore find this managed object.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// This path uses the cached one-argument constructor ID resolved against class_ref.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/constructor[@name='SwipeMenuLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe SwipeMenuLayout (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The three arguments must stay in descriptor order: context, attribute set, then the
			// int p2, passed as a JNI int.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Subclass path, the same as in the one-argument constructor but using the
			// three-argument descriptor.
			if (GetType () != typeof (SwipeMenuLayout)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", __args);
				return;
			}

			// Cached ID for the three-argument constructor, resolved only on first use.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/constructor[@name='SwipeMenuLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SwipeMenuLayout (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Two arguments in descriptor order: context, then attribute set.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// Subclass path using the two-argument descriptor.
			if (GetType () != typeof (SwipeMenuLayout)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
				return;
			}

			// Cached ID for the two-argument constructor.
			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
		}

		/// <summary>
		/// This method is named in the Register attribute on the SwipeEnable getter. The runtime
		/// asks it for the native callback when it registers a managed subclass, and the delegate
		/// is built once and then reused.
		/// </summary>
		static Delegate GetIsSwipeEnableHandler ()
		{
			if (cb_isSwipeEnable == null)
				cb_isSwipeEnable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSwipeEnable);
			return cb_isSwipeEnable;
		}

		/// <summary>
		/// Entry point when Java calls isSwipeEnable on an object whose peer is managed. The peer
		/// is found with DoNotTransfer because native__this stays owned by the JNI caller. The call
		/// then reads SwipeEnable, which reaches any managed override.
		/// </summary>
		static bool n_IsSwipeEnable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SwipeEnable;
		}

		static Delegate GetSetSwipeEnable_ZHandler ()
		{
			if (cb_setSwipeEnable_Z == null)
				cb_setSwipeEnable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSwipeEnable_Z);
			return cb_setSwipeEnable_Z;
		}

		/// <summary>
		/// The JNI boolean arrives already marshalled to bool. Assigning SwipeEnable runs an
		/// overriding setter if a subclass has one.
		/// </summary>
		static void n_SetSwipeEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SwipeEnable = p0;
		}

		/// <summary>
		/// The getter and setter map to two separate Java methods, isSwipeEnable and
		/// setSwipeEnable, each with its own cached method ID.
		/// </summary>
		public virtual unsafe bool SwipeEnable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='isSwipeEnable' and count(parameter)=0]"
			[Register ("isSwipeEnable", "()Z", "GetIsSwipeEnableHandler")]
			get {
				// Lazy method-ID lookup, the same as for fields.
				if (id_isSwipeEnable == IntPtr.Zero)
					id_isSwipeEnable = JNIEnv.GetMethodID (class_ref, "isSwipeEnable", "()Z");
				// When the object is exactly this type, a virtual call lets Java choose the
				// implementation. Otherwise the object belongs to a managed subclass whose Java
				// side routes isSwipeEnable back into managed code, so a virtual call made from an
				// override could come straight back into it. The nonvirtual call runs this class's
				// Java implementation instead, and its method ID is looked up on every call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isSwipeEnable);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isSwipeEnable", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='setSwipeEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSwipeEnable", "(Z)V", "GetSetSwipeEnable_ZHandler")]
			set {
				if (id_setSwipeEnable_Z == IntPtr.Zero)
					id_setSwipeEnable_Z = JNIEnv.GetMethodID (class_ref, "setSwipeEnable", "(Z)V");
				// setSwipeEnable takes one boolean, packed into a single JValue on the stack.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Same dispatch choice as the getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSwipeEnable_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSwipeEnable", "(Z)V"), __args);
			}
		}

		/// <summary>
		/// Supplies the native callback for init, created once.
		/// </summary>
		static Delegate GetInitHandler ()
		{
			if (cb_init == null)
				cb_init = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Init);
			return cb_init;
		}

		/// <summary>
		/// Java calls to init on a managed peer land here and reach Init, including any override.
		/// </summary>
		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Init ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='init' and count(parameter)=0]"
		[Register ("init", "()V", "GetInitHandler")]
		public virtual void Init ()
		{
			// Init forwards to the Java no-argument init on the existing object. The dispatch
			// choice matches the other methods.
			if (id_init == IntPtr.Zero)
				id_init = JNIEnv.GetMethodID (class_ref, "init", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_init);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "()V"));
		}

		/// <summary>
		/// Supplies the native callback for setSwipeFractionListener.
		/// </summary>
		static Delegate GetSetSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_Handler ()
		{
			if (cb_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_ == null)
				cb_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_);
			return cb_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_;
		}

		/// <summary>
		/// native_p0 is a listener reference owned by the JNI caller. Wrapping it with
		/// DoNotTransfer leaves that ownership in place before the managed setter, or its override,
		/// receives it.
		/// </summary>
		static void n_SetSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSwipeFractionListener (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='setSwipeFractionListener' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.listener.SwipeFractionListener']]"
		[Register ("setSwipeFractionListener", "(Lcom/teldazo/smrv/listener/SwipeFractionListener;)V", "GetSetSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_Handler")]
		public virtual unsafe void SetSwipeFractionListener (global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener p0)
		{
			// JValue turns the managed listener into its Java handle for the call. The fraction
			// events below install their implementor through this method and pass null here once
			// they clear it.
			if (id_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_ == IntPtr.Zero)
				id_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_ = JNIEnv.GetMethodID (class_ref, "setSwipeFractionListener", "(Lcom/teldazo/smrv/listener/SwipeFractionListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSwipeFractionListener_Lcom_teldazo_smrv_listener_SwipeFractionListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSwipeFractionListener", "(Lcom/teldazo/smrv/listener/SwipeFractionListener;)V"), __args);
		}

		/// <summary>
		/// Supplies the native callback for setSwipeListener.
		/// </summary>
		static Delegate GetSetSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_Handler ()
		{
			if (cb_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_ == null)
				cb_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_);
			return cb_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_;
		}

		/// <summary>
		/// Same wrapping as the fraction-listener callback, but for the switch listener.
		/// </summary>
		static void n_SetSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener p0 = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSwipeListener (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='setSwipeListener' and count(parameter)=1 and parameter[1][@type='com.teldazo.smrv.listener.SwipeSwitchListener']]"
		[Register ("setSwipeListener", "(Lcom/teldazo/smrv/listener/SwipeSwitchListener;)V", "GetSetSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_Handler")]
		public virtual unsafe void SetSwipeListener (global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener p0)
		{
			// The four open and close events install their shared implementor through this method
			// and clear it by passing null.
			if (id_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_ == IntPtr.Zero)
				id_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_ = JNIEnv.GetMethodID (class_ref, "setSwipeListener", "(Lcom/teldazo/smrv/listener/SwipeSwitchListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSwipeListener_Lcom_teldazo_smrv_listener_SwipeSwitchListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSwipeListener", "(Lcom/teldazo/smrv/listener/SwipeSwitchListener;)V"), __args);
		}

		/// <summary>
		/// Callback supplier for smoothCloseBeginMenu, built once.
		/// </summary>
		static Delegate GetSmoothCloseBeginMenuHandler ()
		{
			if (cb_smoothCloseBeginMenu == null)
				cb_smoothCloseBeginMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothCloseBeginMenu);
			return cb_smoothCloseBeginMenu;
		}

		/// <summary>
		/// Routes a Java call on a managed peer to SmoothCloseBeginMenu.
		/// </summary>
		static void n_SmoothCloseBeginMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothCloseBeginMenu ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothCloseBeginMenu' and count(parameter)=0]"
		[Register ("smoothCloseBeginMenu", "()V", "GetSmoothCloseBeginMenuHandler")]
		public virtual void SmoothCloseBeginMenu ()
		{
			// No arguments, so only the method ID and dispatch choice are needed.
			if (id_smoothCloseBeginMenu == IntPtr.Zero)
				id_smoothCloseBeginMenu = JNIEnv.GetMethodID (class_ref, "smoothCloseBeginMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_smoothCloseBeginMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothCloseBeginMenu", "()V"));
		}

		/// <summary>
		/// Callback supplier for smoothCloseEndMenu.
		/// </summary>
		static Delegate GetSmoothCloseEndMenuHandler ()
		{
			if (cb_smoothCloseEndMenu == null)
				cb_smoothCloseEndMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothCloseEndMenu);
			return cb_smoothCloseEndMenu;
		}

		/// <summary>
		/// Routes a Java call on a managed peer to SmoothCloseEndMenu.
		/// </summary>
		static void n_SmoothCloseEndMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothCloseEndMenu ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothCloseEndMenu' and count(parameter)=0]"
		[Register ("smoothCloseEndMenu", "()V", "GetSmoothCloseEndMenuHandler")]
		public virtual void SmoothCloseEndMenu ()
		{
			// Same no-argument dispatch as SmoothCloseBeginMenu.
			if (id_smoothCloseEndMenu == IntPtr.Zero)
				id_smoothCloseEndMenu = JNIEnv.GetMethodID (class_ref, "smoothCloseEndMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_smoothCloseEndMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothCloseEndMenu", "()V"));
		}

		/// <summary>
		/// Callback supplier for the no-argument smoothCloseMenu, which is separate from the
		/// abstract int overload.
		/// </summary>
		static Delegate GetSmoothCloseMenuHandler ()
		{
			if (cb_smoothCloseMenu == null)
				cb_smoothCloseMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothCloseMenu);
			return cb_smoothCloseMenu;
		}

		/// <summary>
		/// Routes a Java call to the no-argument SmoothCloseMenu, not to the int overload.
		/// </summary>
		static void n_SmoothCloseMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothCloseMenu ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothCloseMenu' and count(parameter)=0]"
		[Register ("smoothCloseMenu", "()V", "GetSmoothCloseMenuHandler")]
		public virtual void SmoothCloseMenu ()
		{
			// The descriptor "()V" chooses the no-argument overload; "(I)V" would select the
			// abstract one.
			if (id_smoothCloseMenu == IntPtr.Zero)
				id_smoothCloseMenu = JNIEnv.GetMethodID (class_ref, "smoothCloseMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_smoothCloseMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothCloseMenu", "()V"));
		}

		/// <summary>
		/// Supplies the callback for the abstract smoothCloseMenu(int). Each concrete managed
		/// subclass must implement SmoothCloseMenu(int), and Java calls to that method arrive
		/// through n_SmoothCloseMenu_I.
		/// </summary>
		static Delegate GetSmoothCloseMenu_IHandler ()
		{
			if (cb_smoothCloseMenu_I == null)
				cb_smoothCloseMenu_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SmoothCloseMenu_I);
			return cb_smoothCloseMenu_I;
		}

		/// <summary>
		/// p0 passes through unchanged as a JNI int; its meaning is set by the Java method and the
		/// implementation.
		/// </summary>
		static void n_SmoothCloseMenu_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothCloseMenu (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothCloseMenu' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("smoothCloseMenu", "(I)V", "GetSmoothCloseMenu_IHandler")]
		public abstract void SmoothCloseMenu (int p0);

		/// <summary>
		/// Callback supplier for smoothOpenBeginMenu.
		/// </summary>
		static Delegate GetSmoothOpenBeginMenuHandler ()
		{
			if (cb_smoothOpenBeginMenu == null)
				cb_smoothOpenBeginMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothOpenBeginMenu);
			return cb_smoothOpenBeginMenu;
		}

		/// <summary>
		/// Routes a Java call on a managed peer to SmoothOpenBeginMenu.
		/// </summary>
		static void n_SmoothOpenBeginMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothOpenBeginMenu ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothOpenBeginMenu' and count(parameter)=0]"
		[Register ("smoothOpenBeginMenu", "()V", "GetSmoothOpenBeginMenuHandler")]
		public virtual void SmoothOpenBeginMenu ()
		{
			// Same no-argument dispatch pattern as the close methods.
			if (id_smoothOpenBeginMenu == IntPtr.Zero)
				id_smoothOpenBeginMenu = JNIEnv.GetMethodID (class_ref, "smoothOpenBeginMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_smoothOpenBeginMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothOpenBeginMenu", "()V"));
		}

		/// <summary>
		/// Callback supplier for smoothOpenEndMenu.
		/// </summary>
		static Delegate GetSmoothOpenEndMenuHandler ()
		{
			if (cb_smoothOpenEndMenu == null)
				cb_smoothOpenEndMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothOpenEndMenu);
			return cb_smoothOpenEndMenu;
		}

		/// <summary>
		/// Routes a Java call on a managed peer to SmoothOpenEndMenu.
		/// </summary>
		static void n_SmoothOpenEndMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothOpenEndMenu ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothOpenEndMenu' and count(parameter)=0]"
		[Register ("smoothOpenEndMenu", "()V", "GetSmoothOpenEndMenuHandler")]
		public virtual void SmoothOpenEndMenu ()
		{
			// Same dispatch pattern, with its own cached ID.
			if (id_smoothOpenEndMenu == IntPtr.Zero)
				id_smoothOpenEndMenu = JNIEnv.GetMethodID (class_ref, "smoothOpenEndMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_smoothOpenEndMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothOpenEndMenu", "()V"));
		}

		/// <summary>
		/// Callback supplier for the no-argument smoothOpenMenu.
		/// </summary>
		static Delegate GetSmoothOpenMenuHandler ()
		{
			if (cb_smoothOpenMenu == null)
				cb_smoothOpenMenu = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothOpenMenu);
			return cb_smoothOpenMenu;
		}

		/// <summary>
		/// Routes to the no-argument SmoothOpenMenu, not to the abstract int overload.
		/// </summary>
		static void n_SmoothOpenMenu (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothOpenMenu ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothOpenMenu' and count(parameter)=0]"
		[Register ("smoothOpenMenu", "()V", "GetSmoothOpenMenuHandler")]
		public virtual void SmoothOpenMenu ()
		{
			// The "()V" descriptor keeps this apart from smoothOpenMenu(int).
			if (id_smoothOpenMenu == IntPtr.Zero)
				id_smoothOpenMenu = JNIEnv.GetMethodID (class_ref, "smoothOpenMenu", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_smoothOpenMenu);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothOpenMenu", "()V"));
		}

		/// <summary>
		/// Supplies the callback for the abstract smoothOpenMenu(int), which every concrete
		/// subclass implements.
		/// </summary>
		static Delegate GetSmoothOpenMenu_IHandler ()
		{
			if (cb_smoothOpenMenu_I == null)
				cb_smoothOpenMenu_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SmoothOpenMenu_I);
			return cb_smoothOpenMenu_I;
		}

		/// <summary>
		/// The int argument is forwarded unchanged to the subclass's SmoothOpenMenu(int).
		/// </summary>
		static void n_SmoothOpenMenu_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Teldazo.Smrv.SwipeMenuLayout __this = global::Java.Lang.Object.GetObject<global::Com.Teldazo.Smrv.SwipeMenuLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothOpenMenu (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.teldazo.smrv']/class[@name='SwipeMenuLayout']/method[@name='smoothOpenMenu' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("smoothOpenMenu", "(I)V", "GetSmoothOpenMenu_IHandler")]
		public abstract void SmoothOpenMenu (int p0);

		/// <summary>
		/// Adding a handler reuses the live implementor held in
		/// weak_implementor_SetSwipeFractionListener. If there is none, it creates one with
		/// __CreateISwipeFractionListenerImplementor and installs it through
		/// SetSwipeFractionListener. The handler is then attached to that implementor's begin-menu
		/// handler list.
		/// </summary>
		public event EventHandler<global::Com.Teldazo.Smrv.Listener.BeginMenuSwipeFractionEventArgs> BeginMenuSwipeFraction {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor> (
						ref weak_implementor_SetSwipeFractionListener,
						__CreateISwipeFractionListenerImplementor,
						SetSwipeFractionListener,
						__h => __h.BeginMenuSwipeFractionHandler += value);
			}
			// Removal detaches value. When __IsEmpty reports that the implementor has nothing
			// left, SetSwipeFractionListener(null) is called, so Java no longer holds the
			// implementor as its listener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor> (
						ref weak_implementor_SetSwipeFractionListener,
						global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor.__IsEmpty,
						__v => SetSwipeFractionListener (null),
						__h => __h.BeginMenuSwipeFractionHandler -= value);
			}
		}

		/// <summary>
		/// This event shares its implementor and weak reference with BeginMenuSwipeFraction, so
		/// handlers for both events ride on one Java listener.
		/// </summary>
		public event EventHandler<global::Com.Teldazo.Smrv.Listener.EndMenuSwipeFractionEventArgs> EndMenuSwipeFraction {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor> (
						ref weak_implementor_SetSwipeFractionListener,
						__CreateISwipeFractionListenerImplementor,
						SetSwipeFractionListener,
						__h => __h.EndMenuSwipeFractionHandler += value);
			}
			// Clearing the Java listener depends on __IsEmpty for the shared implementor, not only
			// on this event's handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeFractionListener, global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor> (
						ref weak_implementor_SetSwipeFractionListener,
						global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor.__IsEmpty,
						__v => SetSwipeFractionListener (null),
						__h => __h.EndMenuSwipeFractionHandler -= value);
			}
		}

		/// <summary>
		/// Builds a new implementor with this layout as its argument. EventHelper calls this only
		/// when it holds no live implementor.
		/// </summary>
		global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor __CreateISwipeFractionListenerImplementor ()
		{
			return new global::Com.Teldazo.Smrv.Listener.ISwipeFractionListenerImplementor (this);
		}

		/// <summary>
		/// The first switch event; it installs or reuses the implementor in
		/// weak_implementor_SetSwipeListener through SetSwipeListener.
		/// </summary>
		public event EventHandler<global::Com.Teldazo.Smrv.Listener.BeginMenuClosedEventArgs> BeginMenuClosed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						__CreateISwipeSwitchListenerImplementor,
						SetSwipeListener,
						__h => __h.BeginMenuClosedHandler += value);
			}
			// When the shared implementor is empty, SetSwipeListener(null) removes it on the Java
			// side.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor.__IsEmpty,
						__v => SetSwipeListener (null),
						__h => __h.BeginMenuClosedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the switch implementor with the other three open and close events.
		/// </summary>
		public event EventHandler<global::Com.Teldazo.Smrv.Listener.BeginMenuOpenedEventArgs> BeginMenuOpened {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						__CreateISwipeSwitchListenerImplementor,
						SetSwipeListener,
						__h => __h.BeginMenuOpenedHandler += value);
			}
			// Same removal rule, driven by __IsEmpty on the shared switch implementor.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor.__IsEmpty,
						__v => SetSwipeListener (null),
						__h => __h.BeginMenuOpenedHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to the end-menu closed handler list on the same switch implementor.
		/// </summary>
		public event EventHandler<global::Com.Teldazo.Smrv.Listener.EndMenuClosedEventArgs> EndMenuClosed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						__CreateISwipeSwitchListenerImplementor,
						SetSwipeListener,
						__h => __h.EndMenuClosedHandler += value);
			}
			// Removal clears the Java listener only through the shared emptiness check.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor.__IsEmpty,
						__v => SetSwipeListener (null),
						__h => __h.EndMenuClosedHandler -= value);
			}
		}

		/// <summary>
		/// The last of the four events backed by the one switch implementor.
		/// </summary>
		public event EventHandler<global::Com.Teldazo.Smrv.Listener.EndMenuOpenedEventArgs> EndMenuOpened {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						__CreateISwipeSwitchListenerImplementor,
						SetSwipeListener,
						__h => __h.EndMenuOpenedHandler += value);
			}
			// Same removal path as the other switch events.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListener, global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor> (
						ref weak_implementor_SetSwipeListener,
						global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor.__IsEmpty,
						__v => SetSwipeListener (null),
						__h => __h.EndMenuOpenedHandler -= value);
			}
		}

		/// <summary>
		/// Creates the switch implementor with this layout as its argument. EventHelper calls it
		/// only when the weak reference has no live target.
		/// </summary>
		global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor __CreateISwipeSwitchListenerImplementor ()
		{
			return new global::Com.Teldazo.Smrv.Listener.ISwipeSwitchListenerImplementor (this);
		}
	}
}
