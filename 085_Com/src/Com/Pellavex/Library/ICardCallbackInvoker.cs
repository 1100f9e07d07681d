/*
 * Wraps a Java object that implements com.pellavex.library.CardCallback so managed code can use it
 * as ICardCallback, and carries calls in both directions. Managed calls go out through the
 * interface methods: each looks up its JNI method ID once, packs its arguments into a stack buffer
 * and calls the Java method on Handle. Java calls come in through the static n_ methods: each
 * resolves the managed ICardCallback peer for the Java object and forwards the arguments to it.
 * The constructor validates the handle and keeps a global reference to the object's runtime class;
 * Dispose releases it, and every method ID lookup depends on it.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Pellavex.Library
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pellavex.library']/interface[@name='CardCallback']"
	[Register ("com/pellavex/library/CardCallback", DoNotGenerateAcw=true)]
	internal class ICardCallbackInvoker : Java.Lang.Object, ICardCallback {
		/// <summary>
		/// Global reference to the wrapped object's own runtime class, which may be a class
		/// implementing CardCallback rather than the interface itself. It is created in the
		/// constructor, used for every GetMethodID lookup and deleted in Dispose, so it must stay
		/// non-zero between those two points.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// The interface class, taken from _members rather than from class_ref. Validate uses it,
		/// so the check is against CardCallback itself and not against any one implementing class.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class the peer member table built once for CardCallback and this invoker
		/// type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance runtime class instead of the interface class, so it reflects
		/// the concrete Java type behind this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type recorded in _members, which is ICardCallbackInvoker.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed peer for a JNI handle as ICardCallback, with transfer stating
		/// whether ownership of the JNI reference passes to the result. The new modifier hides the
		/// base GetObject so callers get the interface type directly.
		/// </summary>
		public static new ICardCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ICardCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle, so a wrapper is never built around
		/// an object of the wrong type.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The message names the object's actual Java class, for example a handle to an
			// android.view.View produces "Unable to convert instance of type 'android.view.View'
			// to type 'com.pellavex.library.CardCallback'."
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.pellavex.library.CardCallback"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference held by this instance before the base type releases the
		/// object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check lets Dispose run more than once without deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Clearing the field marks the reference as gone; any later method ID lookup would
			// then be made against a zero class.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs while the base constructor arguments are evaluated. A handle whose object
		/// does not implement com.pellavex.library.CardCallback throws InvalidCastException before
		/// this object wraps it.
		/// </summary>
		public ICardCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Handle is only available here because the base constructor has already run with the
			// validated handle.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A local reference is only valid within the current JNI frame, so a global reference
			// is taken to keep the class usable for later calls.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed at once so repeated construction does not fill the
			// local reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for incoming onCardActionDown calls; it stays null until the handler
		/// getter first runs and is then shared by all instances.
		/// </summary>
		static Delegate cb_onCardActionDown_ILandroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the native-callable delegate around n_OnCardActionDown_ILandroid_view_View_ on
		/// first use and returns the cached one afterwards. The Action type lists the JNI
		/// environment, the Java this, the int position and the View handle, in that order.
		/// </summary>
		static Delegate GetOnCardActionDown_ILandroid_view_View_Handler ()
		{
			if (cb_onCardActionDown_ILandroid_view_View_ == null)
				cb_onCardActionDown_ILandroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnCardActionDown_ILandroid_view_View_);
			return cb_onCardActionDown_ILandroid_view_View_;
		}

		/// <summary>
		/// Entry point for Java calling onCardActionDown on an object that has a managed peer.
		/// DoNotTransfer is used for both handles because they belong to the JNI call and are not
		/// owned by the managed side.
		/// </summary>
		static void n_OnCardActionDown_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card)
		{
			// Resolves the managed ICardCallback that stands for the Java receiver; the
			// null-forgiving operator assumes such a peer exists.
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_card gives a null View, which is still forwarded because the
			// null-forgiving operator below does no check.
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed implementation with the position unchanged.
			__this.OnCardActionDown (adapterPosition, card!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache; zero means not yet looked up. It is an instance field
		/// because the lookup is made against this instance's class_ref.
		/// </summary>
		IntPtr id_onCardActionDown_ILandroid_view_View_;
		/// <summary>
		/// Calls the Java onCardActionDown on the wrapped object. The descriptor
		/// "(ILandroid/view/View;)V" reads as int, then View, returning void, and the argument
		/// slots below must follow that order.
		/// </summary>
		public unsafe void OnCardActionDown (int adapterPosition, global::Android.Views.View card)
		{
			// Only the first call pays for GetMethodID; later calls reuse the stored ID.
			if (id_onCardActionDown_ILandroid_view_View_ == IntPtr.Zero)
				id_onCardActionDown_ILandroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onCardActionDown", "(ILandroid/view/View;)V");
			// Stack memory holds the arguments for the duration of the call only, so no heap
			// allocation or pinning is needed.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (adapterPosition);
			// A null card is sent as a zero handle, which Java receives as null; otherwise the
			// View's own JNI handle is passed.
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			// The call is made on Handle, the wrapped Java object, with the cached ID and the
			// packed arguments.
			JNIEnv.CallVoidMethod  (Handle, id_onCardActionDown_ILandroid_view_View_, __args);
		}

		/// <summary>
		/// Delegate cache for onCardActionUp, whose Action type adds a trailing bool for
		/// isCardRemove.
		/// </summary>
		static Delegate cb_onCardActionUp_ILandroid_view_View_Z;
#pragma warning disable 0169
		static Delegate GetOnCardActionUp_ILandroid_view_View_ZHandler ()
		{
			if (cb_onCardActionUp_ILandroid_view_View_Z == null)
				cb_onCardActionUp_ILandroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, bool>) n_OnCardActionUp_ILandroid_view_View_Z);
			return cb_onCardActionUp_ILandroid_view_View_Z;
		}

		/// <summary>
		/// Same forwarding as the other incoming handlers, with isCardRemove passed through as
		/// received from Java.
		/// </summary>
		static void n_OnCardActionUp_ILandroid_view_View_Z (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, bool isCardRemove)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardActionUp (adapterPosition, card!, isCardRemove);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for onCardActionUp.
		/// </summary>
		IntPtr id_onCardActionUp_ILandroid_view_View_Z;
		public unsafe void OnCardActionUp (int adapterPosition, global::Android.Views.View card, bool isCardRemove)
		{
			// "(ILandroid/view/View;Z)V" is int, View, boolean, returning void; Z is the JNI code
			// for boolean.
			if (id_onCardActionUp_ILandroid_view_View_Z == IntPtr.Zero)
				id_onCardActionUp_ILandroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "onCardActionUp", "(ILandroid/view/View;Z)V");
			// Three slots, one per descriptor parameter: position, card handle, isCardRemove.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			// The bool goes into the JValue boolean slot that matches the Z in the descriptor.
			__args [2] = new JValue (isCardRemove);
			JNIEnv.CallVoidMethod  (Handle, id_onCardActionUp_ILandroid_view_View_Z, __args);
		}

		/// <summary>
		/// Delegate cache for onCardDoubleTap, which has the same int and View shape as
		/// onCardActionDown.
		/// </summary>
		static Delegate cb_onCardDoubleTap_ILandroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnCardDoubleTap_ILandroid_view_View_Handler ()
		{
			if (cb_onCardDoubleTap_ILandroid_view_View_ == null)
				cb_onCardDoubleTap_ILandroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnCardDoubleTap_ILandroid_view_View_);
			return cb_onCardDoubleTap_ILandroid_view_View_;
		}

		static void n_OnCardDoubleTap_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardDoubleTap (adapterPosition, card!);
		}
#pragma warning restore 0169

		IntPtr id_onCardDoubleTap_ILandroid_view_View_;
		/// <summary>
		/// Uses the same two-slot layout and null-card handling as OnCardActionDown, only the
		/// method name differs.
		/// </summary>
		public unsafe void OnCardDoubleTap (int adapterPosition, global::Android.Views.View card)
		{
			if (id_onCardDoubleTap_ILandroid_view_View_ == IntPtr.Zero)
				id_onCardDoubleTap_ILandroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onCardDoubleTap", "(ILandroid/view/View;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onCardDoubleTap_ILandroid_view_View_, __args);
		}

		/// <summary>
		/// Delegate cache for onCardDrag; its Action type ends with a float for sideProgress.
		/// </summary>
		static Delegate cb_onCardDrag_ILandroid_view_View_F;
#pragma warning disable 0169
		static Delegate GetOnCardDrag_ILandroid_view_View_FHandler ()
		{
			if (cb_onCardDrag_ILandroid_view_View_F == null)
				cb_onCardDrag_ILandroid_view_View_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, float>) n_OnCardDrag_ILandroid_view_View_F);
			return cb_onCardDrag_ILandroid_view_View_F;
		}

		/// <summary>
		/// sideProgress arrives as a Java float and is forwarded without conversion or range check.
		/// </summary>
		static void n_OnCardDrag_ILandroid_view_View_F (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, float sideProgress)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardDrag (adapterPosition, card!, sideProgress);
		}
#pragma warning restore 0169

		IntPtr id_onCardDrag_ILandroid_view_View_F;
		/// <summary>
		/// Calls onCardDrag with descriptor "(ILandroid/view/View;F)V", where F is the JNI code for
		/// float.
		/// </summary>
		public unsafe void OnCardDrag (int adapterPosition, global::Android.Views.View card, float sideProgress)
		{
			if (id_onCardDrag_ILandroid_view_View_F == IntPtr.Zero)
				id_onCardDrag_ILandroid_view_View_F = JNIEnv.GetMethodID (class_ref, "onCardDrag", "(ILandroid/view/View;F)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			// The float goes into the third slot; a value such as 0.5f reaches Java unchanged.
			__args [2] = new JValue (sideProgress);
			JNIEnv.CallVoidMethod  (Handle, id_onCardDrag_ILandroid_view_View_F, __args);
		}

		/// <summary>
		/// Delegate cache for onCardLongPress, another int and View callback.
		/// </summary>
		static Delegate cb_onCardLongPress_ILandroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnCardLongPress_ILandroid_view_View_Handler ()
		{
			if (cb_onCardLongPress_ILandroid_view_View_ == null)
				cb_onCardLongPress_ILandroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnCardLongPress_ILandroid_view_View_);
			return cb_onCardLongPress_ILandroid_view_View_;
		}

		static void n_OnCardLongPress_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardLongPress (adapterPosition, card!);
		}
#pragma warning restore 0169

		IntPtr id_onCardLongPress_ILandroid_view_View_;
		/// <summary>
		/// Calls onCardLongPress with the two-slot int and View layout.
		/// </summary>
		public unsafe void OnCardLongPress (int adapterPosition, global::Android.Views.View card)
		{
			if (id_onCardLongPress_ILandroid_view_View_ == IntPtr.Zero)
				id_onCardLongPress_ILandroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onCardLongPress", "(ILandroid/view/View;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onCardLongPress_ILandroid_view_View_, __args);
		}

		/// <summary>
		/// Delegate cache for onCardMovedOnClickLeft, which carries a trailing notify flag.
		/// </summary>
		static Delegate cb_onCardMovedOnClickLeft_ILandroid_view_View_Z;
#pragma warning disable 0169
		static Delegate GetOnCardMovedOnClickLeft_ILandroid_view_View_ZHandler ()
		{
			if (cb_onCardMovedOnClickLeft_ILandroid_view_View_Z == null)
				cb_onCardMovedOnClickLeft_ILandroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, bool>) n_OnCardMovedOnClickLeft_ILandroid_view_View_Z);
			return cb_onCardMovedOnClickLeft_ILandroid_view_View_Z;
		}

		static void n_OnCardMovedOnClickLeft_ILandroid_view_View_Z (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, bool notify)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardMovedOnClickLeft (adapterPosition, card!, notify);
		}
#pragma warning restore 0169

		IntPtr id_onCardMovedOnClickLeft_ILandroid_view_View_Z;
		/// <summary>
		/// Calls onCardMovedOnClickLeft; notify is sent as the boolean third argument matching the
		/// Z in the descriptor.
		/// </summary>
		public unsafe void OnCardMovedOnClickLeft (int adapterPosition, global::Android.Views.View card, bool notify)
		{
			if (id_onCardMovedOnClickLeft_ILandroid_view_View_Z == IntPtr.Zero)
				id_onCardMovedOnClickLeft_ILandroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "onCardMovedOnClickLeft", "(ILandroid/view/View;Z)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			__args [2] = new JValue (notify);
			JNIEnv.CallVoidMethod  (Handle, id_onCardMovedOnClickLeft_ILandroid_view_View_Z, __args);
		}

		/// <summary>
		/// Delegate cache for onCardMovedOnClickRight, mirroring the left-hand variant.
		/// </summary>
		static Delegate cb_onCardMovedOnClickRight_ILandroid_view_View_Z;
#pragma warning disable 0169
		static Delegate GetOnCardMovedOnClickRight_ILandroid_view_View_ZHandler ()
		{
			if (cb_onCardMovedOnClickRight_ILandroid_view_View_Z == null)
				cb_onCardMovedOnClickRight_ILandroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, bool>) n_OnCardMovedOnClickRight_ILandroid_view_View_Z);
			return cb_onCardMovedOnClickRight_ILandroid_view_View_Z;
		}

		static void n_OnCardMovedOnClickRight_ILandroid_view_View_Z (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, bool notify)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardMovedOnClickRight (adapterPosition, card!, notify);
		}
#pragma warning restore 0169

		IntPtr id_onCardMovedOnClickRight_ILandroid_view_View_Z;
		/// <summary>
		/// Calls onCardMovedOnClickRight with the same int, View and boolean layout as the
		/// left-hand variant.
		/// </summary>
		public unsafe void OnCardMovedOnClickRight (int adapterPosition, global::Android.Views.View card, bool notify)
		{
			if (id_onCardMovedOnClickRight_ILandroid_view_View_Z == IntPtr.Zero)
				id_onCardMovedOnClickRight_ILandroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "onCardMovedOnClickRight", "(ILandroid/view/View;Z)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			__args [2] = new JValue (notify);
			JNIEnv.CallVoidMethod  (Handle, id_onCardMovedOnClickRight_ILandroid_view_View_Z, __args);
		}

		/// <summary>
		/// Delegate cache for onCardOffScreen, an int and View callback.
		/// </summary>
		static Delegate cb_onCardOffScreen_ILandroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnCardOffScreen_ILandroid_view_View_Handler ()
		{
			if (cb_onCardOffScreen_ILandroid_view_View_ == null)
				cb_onCardOffScreen_ILandroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnCardOffScreen_ILandroid_view_View_);
			return cb_onCardOffScreen_ILandroid_view_View_;
		}

		static void n_OnCardOffScreen_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardOffScreen (adapterPosition, card!);
		}
#pragma warning restore 0169

		IntPtr id_onCardOffScreen_ILandroid_view_View_;
		/// <summary>
		/// Calls onCardOffScreen; a null card is sent as a zero handle like in the other methods.
		/// </summary>
		public unsafe void OnCardOffScreen (int adapterPosition, global::Android.Views.View card)
		{
			if (id_onCardOffScreen_ILandroid_view_View_ == IntPtr.Zero)
				id_onCardOffScreen_ILandroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onCardOffScreen", "(ILandroid/view/View;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onCardOffScreen_ILandroid_view_View_, __args);
		}

		/// <summary>
		/// Delegate cache for onCardOffset; its Action type ends with a float for offsetProgress.
		/// </summary>
		static Delegate cb_onCardOffset_ILandroid_view_View_F;
#pragma warning disable 0169
		static Delegate GetOnCardOffset_ILandroid_view_View_FHandler ()
		{
			if (cb_onCardOffset_ILandroid_view_View_F == null)
				cb_onCardOffset_ILandroid_view_View_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, float>) n_OnCardOffset_ILandroid_view_View_F);
			return cb_onCardOffset_ILandroid_view_View_F;
		}

		/// <summary>
		/// offsetProgress is forwarded as received, with no clamping.
		/// </summary>
		static void n_OnCardOffset_ILandroid_view_View_F (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, float offsetProgress)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardOffset (adapterPosition, card!, offsetProgress);
		}
#pragma warning restore 0169

		IntPtr id_onCardOffset_ILandroid_view_View_F;
		/// <summary>
		/// Calls onCardOffset with descriptor "(ILandroid/view/View;F)V": int, View and float,
		/// returning void.
		/// </summary>
		public unsafe void OnCardOffset (int adapterPosition, global::Android.Views.View card, float offsetProgress)
		{
			if (id_onCardOffset_ILandroid_view_View_F == IntPtr.Zero)
				id_onCardOffset_ILandroid_view_View_F = JNIEnv.GetMethodID (class_ref, "onCardOffset", "(ILandroid/view/View;F)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			__args [2] = new JValue (offsetProgress);
			JNIEnv.CallVoidMethod  (Handle, id_onCardOffset_ILandroid_view_View_F, __args);
		}

		/// <summary>
		/// Delegate cache for onCardSingleTap, an int and View callback.
		/// </summary>
		static Delegate cb_onCardSingleTap_ILandroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnCardSingleTap_ILandroid_view_View_Handler ()
		{
			if (cb_onCardSingleTap_ILandroid_view_View_ == null)
				cb_onCardSingleTap_ILandroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnCardSingleTap_ILandroid_view_View_);
			return cb_onCardSingleTap_ILandroid_view_View_;
		}

		static void n_OnCardSingleTap_ILandroid_view_View_ (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardSingleTap (adapterPosition, card!);
		}
#pragma warning restore 0169

		IntPtr id_onCardSingleTap_ILandroid_view_View_;
		/// <summary>
		/// Calls onCardSingleTap with the two-slot layout.
		/// </summary>
		public unsafe void OnCardSingleTap (int adapterPosition, global::Android.Views.View card)
		{
			if (id_onCardSingleTap_ILandroid_view_View_ == IntPtr.Zero)
				id_onCardSingleTap_ILandroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onCardSingleTap", "(ILandroid/view/View;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onCardSingleTap_ILandroid_view_View_, __args);
		}

		/// <summary>
		/// Delegate cache for onCardSwipedLeft, which carries a trailing notify flag.
		/// </summary>
		static Delegate cb_onCardSwipedLeft_ILandroid_view_View_Z;
#pragma warning disable 0169
		static Delegate GetOnCardSwipedLeft_ILandroid_view_View_ZHandler ()
		{
			if (cb_onCardSwipedLeft_ILandroid_view_View_Z == null)
				cb_onCardSwipedLeft_ILandroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, bool>) n_OnCardSwipedLeft_ILandroid_view_View_Z);
			return cb_onCardSwipedLeft_ILandroid_view_View_Z;
		}

		static void n_OnCardSwipedLeft_ILandroid_view_View_Z (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, bool notify)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardSwipedLeft (adapterPosition, card!, notify);
		}
#pragma warning restore 0169

		IntPtr id_onCardSwipedLeft_ILandroid_view_View_Z;
		/// <summary>
		/// Calls onCardSwipedLeft; the descriptor names the Java method exactly, so a mismatch in
		/// name or parameter types would make GetMethodID fail.
		/// </summary>
		public unsafe void OnCardSwipedLeft (int adapterPosition, global::Android.Views.View card, bool notify)
		{
			if (id_onCardSwipedLeft_ILandroid_view_View_Z == IntPtr.Zero)
				id_onCardSwipedLeft_ILandroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "onCardSwipedLeft", "(ILandroid/view/View;Z)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			__args [2] = new JValue (notify);
			JNIEnv.CallVoidMethod  (Handle, id_onCardSwipedLeft_ILandroid_view_View_Z, __args);
		}

		/// <summary>
		/// Delegate cache for onCardSwipedRight, the last of the incoming handlers.
		/// </summary>
		static Delegate cb_onCardSwipedRight_ILandroid_view_View_Z;
#pragma warning disable 0169
		static Delegate GetOnCardSwipedRight_ILandroid_view_View_ZHandler ()
		{
			if (cb_onCardSwipedRight_ILandroid_view_View_Z == null)
				cb_onCardSwipedRight_ILandroid_view_View_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, bool>) n_OnCardSwipedRight_ILandroid_view_View_Z);
			return cb_onCardSwipedRight_ILandroid_view_View_Z;
		}

		static void n_OnCardSwipedRight_ILandroid_view_View_Z (IntPtr jnienv, IntPtr native__this, int adapterPosition, IntPtr native_card, bool notify)
		{
			global::Com.Pellavex.Library.ICardCallback __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.View? card = global::Java.Lang.Object.GetObject<global::Android.Views.View>(native_card, JniHandleOwnership.DoNotTransfer);
			__this.OnCardSwipedRight (adapterPosition, card!, notify);
		}
#pragma warning restore 0169

		IntPtr id_onCardSwipedRight_ILandroid_view_View_Z;
		/// <summary>
		/// Calls onCardSwipedRight with the same int, View and boolean layout as onCardSwipedLeft.
		/// </summary>
		public unsafe void OnCardSwipedRight (int adapterPosition, global::Android.Views.View card, bool notify)
		{
			if (id_onCardSwipedRight_ILandroid_view_View_Z == IntPtr.Zero)
				id_onCardSwipedRight_ILandroid_view_View_Z = JNIEnv.GetMethodID (class_ref, "onCardSwipedRight", "(ILandroid/view/View;Z)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (adapterPosition);
			__args [1] = new JValue (card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
			__args [2] = new JValue (notify);
			// Like every outgoing method here, it returns nothing, because each descriptor ends in
			// V.
			JNIEnv.CallVoidMethod  (Handle, id_onCardSwipedRight_ILandroid_view_View_Z, __args);
		}

		/// <summary>
		/// Static peer table tying the Java interface name to this invoker type. java_class_ref,
		/// JniPeerMembers and ThresholdType all read it, so it must be initialized before any
		/// instance is created or validated.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new JniPeerMembers ("com/pellavex/library/CardCallback", typeof (ICardCallbackInvoker));
	}
}
