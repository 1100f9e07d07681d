/*
 * Bridges the Java listener type com/pellavex/library/KolodaListener and managed code through JNI.
 * KolodaListenerDefaultImpls forwards managed calls to static Java methods on the DefaultImpls
 * class, passing the listener as the first argument. IKolodaListenerInvoker wraps a Java object
 * that implements the listener so managed code can call its methods, and it also holds static n_
 * callbacks that take a call from Java and route it to a managed implementation.
 * IKolodaListenerImplementor goes the other way: it is a Java-visible object whose interface
 * methods raise EventHandler fields carrying the EventArgs types below, always with the stored
 * sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pellavex.Library {
	/// <summary>
	/// Sealed wrapper around the Java class named in the attribute; it holds only static forwarding
	/// methods, and instances exist only as peers built from an existing handle.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/library/KolodaListener$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class KolodaListenerDefaultImpls : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class this wrapper binds, taken from the shared peer-member table
		/// rather than looked up again on each access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every static call in this class goes through this one member table, which caches the
		/// Java class and its method IDs keyed by the __id strings below.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Gives the runtime the Java class handle used to decide whether a Java instance is
		/// exactly this bound type or a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether to take over,
		/// copy or leave the given reference.
		/// </summary>
		internal KolodaListenerDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once per type and shared by all static methods; the JNI name here must match the
		/// Java class exactly or every method lookup fails.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/KolodaListener$DefaultImpls", typeof (KolodaListenerDefaultImpls));

		// The following are methods from: com.pellavex.library.KolodaListener.DefaultImpls

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onCardDoubleTap' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onCardDoubleTap", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnCardDoubleTap (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onCardDoubleTap.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				// Arguments are placed in a stack buffer sized to the exact argument count; the
				// buffer is freed when the method returns, so it is never kept after the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null listener is sent to Java as a zero handle, which Java sees as null;
				// otherwise the listener is cast to Java.Lang.Object to reach its JNI handle.
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				// Calls the static Java method found by __id; any Java exception it raises comes
				// back through this call and the finally block still runs.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the managed listener reachable until the Java call has finished, so its
				// handle cannot be released while Java is still using it.
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onCardDrag' and count(parameter)=4 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int'] and parameter[3][@type='android.view.View'] and parameter[4][@type='float']]"
		[Register ("onCardDrag", "(Lcom/pellavex/library/KolodaListener;ILandroid/view/View;F)V", "")]
		public static unsafe void OnCardDrag (global::Com.Pellavex.Library.IKolodaListener _this_, int position, global::Android.Views.View cardView, float progress)
		{
			const string __id = "onCardDrag.(Lcom/pellavex/library/KolodaListener;ILandroid/view/View;F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				// The card view follows the same null rule as the listener: null becomes a zero
				// handle and any other view passes its own JNI handle.
				__args [2] = new JniArgumentValue ((cardView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cardView).Handle);
				// The float is passed unchanged as the F argument of the signature; this code sets
				// no range for progress.
				__args [3] = new JniArgumentValue (progress);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
				// Both reference arguments are kept alive for the whole call, because each one was
				// handed to Java only as a raw handle.
				GC.KeepAlive (cardView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onCardLongPress' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onCardLongPress", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnCardLongPress (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onCardLongPress.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onCardSingleTap' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onCardSingleTap", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnCardSingleTap (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onCardSingleTap.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onCardSwipedLeft' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onCardSwipedLeft", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnCardSwipedLeft (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			// The left and right swipe methods share the same (listener, int) shape and differ
			// only in the Java method name inside __id.
			const string __id = "onCardSwipedLeft.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onCardSwipedRight' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onCardSwipedRight", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnCardSwipedRight (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onCardSwipedRight.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onClickLeft' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onClickLeft", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnClickLeft (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onClickLeft.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onClickRight' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onClickRight", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnClickRight (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onClickRight.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onEmptyDeck' and count(parameter)=1 and parameter[1][@type='com.pellavex.library.KolodaListener']]"
		[Register ("onEmptyDeck", "(Lcom/pellavex/library/KolodaListener;)V", "")]
		public static unsafe void OnEmptyDeck (global::Com.Pellavex.Library.IKolodaListener _this_)
		{
			// The only forwarder with no position, so its argument buffer holds just the listener
			// handle.
			const string __id = "onEmptyDeck.(Lcom/pellavex/library/KolodaListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/interface[@name='KolodaListener.DefaultImpls']/method[@name='onNewTopCard' and count(parameter)=2 and parameter[1][@type='com.pellavex.library.KolodaListener'] and parameter[2][@type='int']]"
		[Register ("onNewTopCard", "(Lcom/pellavex/library/KolodaListener;I)V", "")]
		public static unsafe void OnNewTopCard (global::Com.Pellavex.Library.IKolodaListener _this_, int position)
		{
			const string __id = "onNewTopCard.(Lcom/pellavex/library/KolodaListener;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((_this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this_).Handle);
				__args [1] = new JniArgumentValue (position);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (_this_);
			}
		}

	}

	/// <summary>
	/// Managed view of a Java object that implements the listener: calls on this class go through
	/// JNI to the Java object's own methods, resolved against its runtime class.
	/// </summary>
	[global::Android.Runtime.Register ("com/pellavex/library/KolodaListener", DoNotGenerateAcw=true)]
	internal class IKolodaListenerInvoker : global::Java.Lang.Object, IKolodaListener {

		/// <summary>
		/// Shared member table for the interface type, used for the interface class handle in
		/// Validate, not for instance method calls.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/pellavex/library/KolodaListener", typeof (IKolodaListenerInvoker));

		/// <summary>
		/// Handle of the interface class itself; unlike the per-instance class_ref it is the same
		/// for every invoker.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class of the wrapped object, not the interface, so it is only valid
		/// after the constructor has set class_ref and before Dispose clears it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object; this instance owns it
		/// and releases it in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed object for a Java handle as the interface type; transfer controls
		/// what happens to the passed reference.
		/// </summary>
		public static IKolodaListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Pellavex.Library.IKolodaListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, because it is called inside the base(...) argument, so
		/// a handle of the wrong type is refused before any peer is created.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object does not implement the interface throws InvalidCastException;
			// the message names the object's real Java class and the expected interface name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.pellavex.library.KolodaListener"));
			return handle;
		}

		/// <summary>
		/// Deletes this instance's own class reference before base disposal releases the object
		/// handle, since class_ref is not owned by the base class.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Clearing the field makes a second Dispose skip the delete instead of freeing the
			// same global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate checks the type, then the base class takes the handle under the given
		/// ownership, and only then is the runtime class fetched from Handle.
		/// </summary>
		public IKolodaListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame.
			IntPtr __class_ref = JNIEnv.GetObjectClass (Handle);
			// Promoted to a global reference so the class handle stays valid across later calls
			// and other threads until Dispose.
			class_ref = JNIEnv.NewGlobalRef (__class_ref);
			// The local reference is released right away once the global copy exists, so each
			// construction does not use up a slot in the local reference table.
			JNIEnv.DeleteLocalRef (__class_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of onCardDoubleTap; it is null until the
		/// getter below first builds it, then reused.
		/// </summary>
		static Delegate cb_onCardDoubleTap_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only once and returns the same instance afterward;
		/// JNINativeWrapper.CreateDelegate wraps n_OnCardDoubleTap_I so it can be called from Java
		/// as a native method.
		/// </summary>
		static Delegate GetOnCardDoubleTap_IHandler ()
		{
			if (cb_onCardDoubleTap_I == null)
				cb_onCardDoubleTap_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCardDoubleTap_I);
			return cb_onCardDoubleTap_I;
		}

		/// <summary>
		/// Entry point for Java: jnienv is the JNI environment, native__this is the Java object
		/// receiving the call, and position arrives as a plain int.
		/// </summary>
		static void n_OnCardDoubleTap_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			// Finds or creates the managed object for the Java caller; DoNotTransfer leaves the
			// incoming reference owned by Java, so this method must not free it.
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCardDoubleTap (position);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per instance; zero means not yet looked up, so only the first call pays
		/// for GetMethodID.
		/// </summary>
		IntPtr id_onCardDoubleTap_I;
		/// <summary>
		/// Calls the Java object's onCardDoubleTap(int); because the lookup uses class_ref, it
		/// resolves on the object's actual class and not only on the interface.
		/// </summary>
		public unsafe void OnCardDoubleTap (int position)
		{
			if (id_onCardDoubleTap_I == IntPtr.Zero)
				id_onCardDoubleTap_I = JNIEnv.GetMethodID (class_ref, "onCardDoubleTap", "(I)V");
			// One JValue for the single int argument, on the stack and alive only for this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			// Instance call on Handle; a Java exception thrown by the method comes back through
			// this call.
			JNIEnv.CallVoidMethod (Handle, id_onCardDoubleTap_I, __args);
		}

		static Delegate cb_onCardDrag_ILandroid_view_View_F;
#pragma warning disable 0169
		static Delegate GetOnCardDrag_ILandroid_view_View_FHandler ()
		{
			if (cb_onCardDrag_ILandroid_view_View_F == null)
				cb_onCardDrag_ILandroid_view_View_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, float>) n_OnCardDrag_ILandroid_view_View_F);
			return cb_onCardDrag_ILandroid_view_View_F;
		}

		static void n_OnCardDrag_ILandroid_view_View_F (IntPtr jnienv, IntPtr native__this, int position, IntPtr native_cardView, float progress)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The card view gets a managed View wrapper for its handle, again without taking over
			// the reference that Java passed in.
			global::Android.Views.View cardView = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_cardView, JniHandleOwnership.DoNotTransfer);
			__this.OnCardDrag (position, cardView, progress);
		}
#pragma warning restore 0169

		IntPtr id_onCardDrag_ILandroid_view_View_F;
		public unsafe void OnCardDrag (int position, global::Android.Views.View cardView, float progress)
		{
			if (id_onCardDrag_ILandroid_view_View_F == IntPtr.Zero)
				id_onCardDrag_ILandroid_view_View_F = JNIEnv.GetMethodID (class_ref, "onCardDrag", "(ILandroid/view/View;F)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (position);
			// Passes the managed View as a JValue; the signature (ILandroid/view/View;F)V must
			// list int, View and float in this same order, or GetMethodID above fails.
			__args [1] = new JValue (cardView);
			__args [2] = new JValue (progress);
			JNIEnv.CallVoidMethod (Handle, id_onCardDrag_ILandroid_view_View_F, __args);
		}

		static Delegate cb_onCardLongPress_I;
#pragma warning disable 0169
		static Delegate GetOnCardLongPress_IHandler ()
		{
			if (cb_onCardLongPress_I == null)
				cb_onCardLongPress_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCardLongPress_I);
			return cb_onCardLongPress_I;
		}

		static void n_OnCardLongPress_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCardLongPress (position);
		}
#pragma warning restore 0169

		IntPtr id_onCardLongPress_I;
		public unsafe void OnCardLongPress (int position)
		{
			if (id_onCardLongPress_I == IntPtr.Zero)
				id_onCardLongPress_I = JNIEnv.GetMethodID (class_ref, "onCardLongPress", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onCardLongPress_I, __args);
		}

		static Delegate cb_onCardSingleTap_I;
#pragma warning disable 0169
		static Delegate GetOnCardSingleTap_IHandler ()
		{
			if (cb_onCardSingleTap_I == null)
				cb_onCardSingleTap_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCardSingleTap_I);
			return cb_onCardSingleTap_I;
		}

		static void n_OnCardSingleTap_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCardSingleTap (position);
		}
#pragma warning restore 0169

		IntPtr id_onCardSingleTap_I;
		public unsafe void OnCardSingleTap (int position)
		{
			if (id_onCardSingleTap_I == IntPtr.Zero)
				id_onCardSingleTap_I = JNIEnv.GetMethodID (class_ref, "onCardSingleTap", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onCardSingleTap_I, __args);
		}

		static Delegate cb_onCardSwipedLeft_I;
#pragma warning disable 0169
		static Delegate GetOnCardSwipedLeft_IHandler ()
		{
			if (cb_onCardSwipedLeft_I == null)
				cb_onCardSwipedLeft_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCardSwipedLeft_I);
			return cb_onCardSwipedLeft_I;
		}

		static void n_OnCardSwipedLeft_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCardSwipedLeft (position);
		}
#pragma warning restore 0169

		IntPtr id_onCardSwipedLeft_I;
		public unsafe void OnCardSwipedLeft (int position)
		{
			if (id_onCardSwipedLeft_I == IntPtr.Zero)
				id_onCardSwipedLeft_I = JNIEnv.GetMethodID (class_ref, "onCardSwipedLeft", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onCardSwipedLeft_I, __args);
		}

		static Delegate cb_onCardSwipedRight_I;
#pragma warning disable 0169
		static Delegate GetOnCardSwipedRight_IHandler ()
		{
			if (cb_onCardSwipedRight_I == null)
				cb_onCardSwipedRight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCardSwipedRight_I);
			return cb_onCardSwipedRight_I;
		}

		static void n_OnCardSwipedRight_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCardSwipedRight (position);
		}
#pragma warning restore 0169

		IntPtr id_onCardSwipedRight_I;
		public unsafe void OnCardSwipedRight (int position)
		{
			if (id_onCardSwipedRight_I == IntPtr.Zero)
				id_onCardSwipedRight_I = JNIEnv.GetMethodID (class_ref, "onCardSwipedRight", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onCardSwipedRight_I, __args);
		}

		static Delegate cb_onClickLeft_I;
#pragma warning disable 0169
		static Delegate GetOnClickLeft_IHandler ()
		{
			if (cb_onClickLeft_I == null)
				cb_onClickLeft_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnClickLeft_I);
			return cb_onClickLeft_I;
		}

		static void n_OnClickLeft_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnClickLeft (position);
		}
#pragma warning restore 0169

		IntPtr id_onClickLeft_I;
		public unsafe void OnClickLeft (int position)
		{
			if (id_onClickLeft_I == IntPtr.Zero)
				id_onClickLeft_I = JNIEnv.GetMethodID (class_ref, "onClickLeft", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onClickLeft_I, __args);
		}

		static Delegate cb_onClickRight_I;
#pragma warning disable 0169
		static Delegate GetOnClickRight_IHandler ()
		{
			if (cb_onClickRight_I == null)
				cb_onClickRight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnClickRight_I);
			return cb_onClickRight_I;
		}

		static void n_OnClickRight_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnClickRight (position);
		}
#pragma warning restore 0169

		IntPtr id_onClickRight_I;
		public unsafe void OnClickRight (int position)
		{
			if (id_onClickRight_I == IntPtr.Zero)
				id_onClickRight_I = JNIEnv.GetMethodID (class_ref, "onClickRight", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onClickRight_I, __args);
		}

		static Delegate cb_onEmptyDeck;
#pragma warning disable 0169
		static Delegate GetOnEmptyDeckHandler ()
		{
			if (cb_onEmptyDeck == null)
				cb_onEmptyDeck = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnEmptyDeck);
			return cb_onEmptyDeck;
		}

		static void n_OnEmptyDeck (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnEmptyDeck ();
		}
#pragma warning restore 0169

		IntPtr id_onEmptyDeck;
		/// <summary>
		/// With no arguments, no JValue buffer is built and CallVoidMethod gets only the handle and
		/// the method ID.
		/// </summary>
		public void OnEmptyDeck ()
		{
			if (id_onEmptyDeck == IntPtr.Zero)
				id_onEmptyDeck = JNIEnv.GetMethodID (class_ref, "onEmptyDeck", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onEmptyDeck);
		}

		static Delegate cb_onNewTopCard_I;
#pragma warning disable 0169
		static Delegate GetOnNewTopCard_IHandler ()
		{
			if (cb_onNewTopCard_I == null)
				cb_onNewTopCard_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnNewTopCard_I);
			return cb_onNewTopCard_I;
		}

		static void n_OnNewTopCard_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			global::Com.Pellavex.Library.IKolodaListener __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.IKolodaListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnNewTopCard (position);
		}
#pragma warning restore 0169

		IntPtr id_onNewTopCard_I;
		public unsafe void OnNewTopCard (int position)
		{
			if (id_onNewTopCard_I == IntPtr.Zero)
				id_onNewTopCard_I = JNIEnv.GetMethodID (class_ref, "onNewTopCard", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (position);
			JNIEnv.CallVoidMethod (Handle, id_onNewTopCard_I, __args);
		}

	}
}

namespace Com.Pellavex.Library {
	/// <summary>An EventArgs that contains the event data.</summary>
	public class CardDoubleTapEventArgs : global::System.EventArgs {
		/// <summary>
		/// Position is stored once in the constructor and exposed read-only, so handlers cannot
		/// change what later handlers see.
		/// </summary>
		int position;

		public CardDoubleTapEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class CardDragEventArgs : global::System.EventArgs {
		int position;
		/// <summary>
		/// Holds the same managed View that came with the drag call, not a copy, so handlers see
		/// the live card view.
		/// </summary>
		global::Android.Views.View cardView;
		float progress;

		public CardDragEventArgs (int position, global::Android.Views.View cardView, float progress)
		{
			this.position = position;
			this.cardView = cardView;
			this.progress = progress;
		}

		public int Position { get { return position; } }

		public global::Android.Views.View CardView { get { return cardView; } }

		public float Progress { get { return progress; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class CardLongPressEventArgs : global::System.EventArgs {
		int position;

		public CardLongPressEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class CardSingleTapEventArgs : global::System.EventArgs {
		int position;

		public CardSingleTapEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class CardSwipedLeftEventArgs : global::System.EventArgs {
		int position;

		public CardSwipedLeftEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class CardSwipedRightEventArgs : global::System.EventArgs {
		int position;

		public CardSwipedRightEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class ClickLeftEventArgs : global::System.EventArgs {
		int position;

		public ClickLeftEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class ClickRightEventArgs : global::System.EventArgs {
		int position;

		public ClickRightEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}
	/// <summary>An EventArgs that contains the event data.</summary>
	public class NewTopCardEventArgs : global::System.EventArgs {
		int position;

		public NewTopCardEventArgs (int position)
		{
			this.position = position;
		}

		public int Position { get { return position; } }
	}

	/// <summary>
	/// Java-side class that routes calls back into this managed object; each interface method
	/// raises the matching handler field if one is set.
	/// </summary>
	[Register ("mono/com/pellavex/library/KolodaListenerImplementor")]
	internal sealed class IKolodaListenerImplementor : global::Java.Lang.Object, global::Com.Pellavex.Library.IKolodaListener {

		/// <summary>
		/// The object passed as sender to every handler; it is set once in the constructor and is
		/// separate from this implementor.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java instance with its no-argument constructor; TransferLocalRef hands the
		/// new local reference to the base class, which manages it from then on.
		/// </summary>
		public IKolodaListenerImplementor (object sender) :
			base (global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pellavex/library/KolodaListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			// Finishes creating the Java object once the managed peer is linked to its handle, so
			// calls that Java makes during construction can already reach this object.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnCardDoubleTap (int position)
		{
			// The field is read into a local first, so a handler set to null between the check and
			// the call cannot cause a NullReferenceException.
			EventHandler<CardDoubleTapEventArgs> handler = this.OnCardDoubleTapHandler;
			if (handler != null)
				handler (this.sender, new CardDoubleTapEventArgs (position));
		}
		/// <summary>
		/// Public field rather than event; with no handler assigned the matching call does nothing.
		/// </summary>
		public EventHandler<CardDoubleTapEventArgs> OnCardDoubleTapHandler;

		public void OnCardDrag (int position, global::Android.Views.View cardView, float progress)
		{
			EventHandler<CardDragEventArgs> handler = this.OnCardDragHandler;
			if (handler != null)
				handler (this.sender, new CardDragEventArgs (position, cardView, progress));
		}
		public EventHandler<CardDragEventArgs> OnCardDragHandler;

		public void OnCardLongPress (int position)
		{
			EventHandler<CardLongPressEventArgs> handler = this.OnCardLongPressHandler;
			if (handler != null)
				handler (this.sender, new CardLongPressEventArgs (position));
		}
		public EventHandler<CardLongPressEventArgs> OnCardLongPressHandler;

		public void OnCardSingleTap (int position)
		{
			EventHandler<CardSingleTapEventArgs> handler = this.OnCardSingleTapHandler;
			if (handler != null)
				handler (this.sender, new CardSingleTapEventArgs (position));
		}
		public EventHandler<CardSingleTapEventArgs> OnCardSingleTapHandler;

		public void OnCardSwipedLeft (int position)
		{
			EventHandler<CardSwipedLeftEventArgs> handler = this.OnCardSwipedLeftHandler;
			if (handler != null)
				handler (this.sender, new CardSwipedLeftEventArgs (position));
		}
		public EventHandler<CardSwipedLeftEventArgs> OnCardSwipedLeftHandler;

		public void OnCardSwipedRight (int position)
		{
			EventHandler<CardSwipedRightEventArgs> handler = this.OnCardSwipedRightHandler;
			if (handler != null)
				handler (this.sender, new CardSwipedRightEventArgs (position));
		}
		public EventHandler<CardSwipedRightEventArgs> OnCardSwipedRightHandler;

		public void OnClickLeft (int position)
		{
			EventHandler<ClickLeftEventArgs> handler = this.OnClickLeftHandler;
			if (handler != null)
				handler (this.sender, new ClickLeftEventArgs (position));
		}
		public EventHandler<ClickLeftEventArgs> OnClickLeftHandler;

		public void OnClickRight (int position)
		{
			EventHandler<ClickRightEventArgs> handler = this.OnClickRightHandler;
			if (handler != null)
				handler (this.sender, new ClickRightEventArgs (position));
		}
		public EventHandler<ClickRightEventArgs> OnClickRightHandler;

		public void OnEmptyDeck ()
		{
			// Empty deck has no position, so it uses the plain EventHandler and a new empty
			// EventArgs on each call.
			EventHandler handler = this.OnEmptyDeckHandler;
			if (handler != null)
				handler (this.sender, new global::System.EventArgs ());
		}
		public EventHandler OnEmptyDeckHandler;

		public void OnNewTopCard (int position)
		{
			EventHandler<NewTopCardEventArgs> handler = this.OnNewTopCardHandler;
			if (handler != null)
				handler (this.sender, new NewTopCardEventArgs (position));
		}
		public EventHandler<NewTopCardEventArgs> OnNewTopCardHandler;
		/// <summary>
		/// True only when all ten handler fields are null, which means no call on this implementor
		/// would reach any handler.
		/// </summary>
		internal static bool __IsEmpty (IKolodaListenerImplementor value)
		{
			return value.OnCardDoubleTapHandler == null && value.OnCardDragHandler == null && value.OnCardLongPressHandler == null && value.OnCardSingleTapHandler == null && value.OnCardSwipedLeftHandler == null && value.OnCardSwipedRightHandler == null && value.OnClickLeftHandler == null && value.OnClickRightHandler == null && value.OnEmptyDeckHandler == null && value.OnNewTopCardHandler == null;
		}

	}
}
