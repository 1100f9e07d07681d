/*
 * Binds the Java view class com/pellavex/library/CardLayout, a FrameLayout subclass, so managed
 * code can create it and call it through JNI. Each public constructor builds the Java object in
 * the same three steps and hands it a CardParams object, which the CardParams property can read
 * back or replace. LayoutAlpha and AddOverlays forward straight to the Java methods of the same
 * names on this instance. The nested ICardParams interface works in both directions: Java calls a
 * managed implementation through the static n_OnParamsMeasure bridge, and managed code calls a
 * Java implementation through ICardParamsInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pellavex.Library
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']"
	[global::Android.Runtime.Register ("com/pellavex/library/CardLayout", DoNotGenerateAcw=true)]
	public sealed class CardLayout : global::Android.Widget.FrameLayout {

		/// <summary>
		/// Every member of CardLayout shares this table. It resolves the Java class once and caches
		/// method IDs, keyed by the name and JNI signature strings passed to it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/CardLayout", typeof (CardLayout));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal CardLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/constructor[@name='CardLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='com.pellavex.library.CardLayout.CardParams']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;Lcom/pellavex/library/CardLayout$CardParams;)V", "")]
		public unsafe CardLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, global::Com.Pellavex.Library.CardLayout.ICardParams cardParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when this wrapper was bound to an existing Java object before
			// the body ran. In that case the constructor returns, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// A null argument becomes a JNI null reference. A non-null one must be a
			// Java.Lang.Object underneath, since the cast throws InvalidCastException otherwise.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			__args [2] = new JniArgumentValue (cardParams == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardParams).Handle);
			// StartCreateInstance allocates the Java object for the runtime type. SetHandle then
			// binds it to this wrapper and takes ownership of the local reference, and only after
			// that does FinishCreateInstance run the Java constructor with the same argument
			// block.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;Lcom/pellavex/library/CardLayout$CardParams;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;Lcom/pellavex/library/CardLayout$CardParams;)V", this, __args);
			// Keeps the argument wrappers reachable until the JNI calls have finished, so a
			// finalizer cannot release a handle the Java constructor is still using.
			GC.KeepAlive (context);
			GC.KeepAlive (attrs);
			GC.KeepAlive (cardParams);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/constructor[@name='CardLayout' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int'] and parameter[4][@type='com.pellavex.library.CardLayout.CardParams']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;ILcom/pellavex/library/CardLayout$CardParams;)V", "")]
		public unsafe CardLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr, global::Com.Pellavex.Library.CardLayout.ICardParams cardParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Uses the same guard and three-step creation as the three-argument constructor, with
			// defStyleAttr added as a plain JNI int in the third slot.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
			__args [2] = new JniArgumentValue (defStyleAttr);
			__args [3] = new JniArgumentValue (cardParams == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardParams).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;ILcom/pellavex/library/CardLayout$CardParams;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;ILcom/pellavex/library/CardLayout$CardParams;)V", this, __args);
			GC.KeepAlive (context);
			GC.KeepAlive (attrs);
			GC.KeepAlive (cardParams);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/constructor[@name='CardLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.pellavex.library.CardLayout.CardParams']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/pellavex/library/CardLayout$CardParams;)V", "")]
		public unsafe CardLayout (global::Android.Content.Context context, global::Com.Pellavex.Library.CardLayout.ICardParams cardParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// In the two-argument form there is no AttributeSet and no style, so only context and
			// cardParams are passed and kept alive.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (cardParams == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardParams).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/pellavex/library/CardLayout$CardParams;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/pellavex/library/CardLayout$CardParams;)V", this, __args);
			GC.KeepAlive (context);
			GC.KeepAlive (cardParams);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/method[@name='getCardParams' and count(parameter)=0]"
		public unsafe global::Com.Pellavex.Library.CardLayout.ICardParams CardParams {
			[Register ("getCardParams", "()Lcom/pellavex/library/CardLayout$CardParams;", "GetGetCardParamsHandler")]
			get {
				// A null Java result gives a zero handle, for which GetObject returns null. A
				// Java-side implementation with no managed peer is wrapped in ICardParamsInvoker,
				// as named in the interface's Register attribute.
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.CardLayout.ICardParams> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardParams.()Lcom/pellavex/library/CardLayout$CardParams;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCardParams", "(Lcom/pellavex/library/CardLayout$CardParams;)V", "GetSetCardParams_Lcom_pellavex_library_CardLayout_CardParams_Handler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// Nonvirtual calls reach the Java CardLayout implementation directly, which fits
				// because the managed class is sealed and has no override.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCardParams.(Lcom/pellavex/library/CardLayout$CardParams;)V", this, __args);
				GC.KeepAlive (value);
			}
		}

		public unsafe float LayoutAlpha {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/method[@name='getLayoutAlpha' and count(parameter)=0]"
			[Register ("getLayoutAlpha", "()F", "GetGetLayoutAlphaHandler")]
			get {
				// Returns the Java float unchanged. No range is enforced on this side, and the
				// setter below passes any float, NaN included, straight through.
				return _members.InstanceMethods.InvokeNonvirtualSingleMethod ("getLayoutAlpha.()F", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/method[@name='setLayoutAlpha' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setLayoutAlpha", "(F)V", "GetSetLayoutAlpha_FHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLayoutAlpha.(F)V", this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardLayout']/method[@name='addOverlays' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='java.lang.Integer'] and parameter[3][@type='java.lang.Integer']]"
		[Register ("addOverlays", "(Landroid/view/View;Ljava/lang/Integer;Ljava/lang/Integer;)V", "")]
		public unsafe void AddOverlays (global::Android.Views.View cardView, global::Java.Lang.Integer rightOverlayImage, global::Java.Lang.Integer leftOverlayImage)
		{
			// Both overlay arguments are boxed java.lang.Integer objects, so either may be null
			// and is then passed as a JNI null reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (cardView == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardView).Handle);
			__args [1] = new JniArgumentValue (rightOverlayImage == null ? IntPtr.Zero : ((global::Java.Lang.Object) rightOverlayImage).Handle);
			__args [2] = new JniArgumentValue (leftOverlayImage == null ? IntPtr.Zero : ((global::Java.Lang.Object) leftOverlayImage).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("addOverlays.(Landroid/view/View;Ljava/lang/Integer;Ljava/lang/Integer;)V", this, __args);
			GC.KeepAlive (cardView);
			GC.KeepAlive (rightOverlayImage);
			GC.KeepAlive (leftOverlayImage);
		}

		/// <summary>
		/// The third Register argument names the invoker type used to wrap Java objects that
		/// implement CardParams but have no managed peer.
		/// </summary>
		[global::Android.Runtime.Register ("com/pellavex/library/CardLayout$CardParams", "", "Com.Pellavex.Library.CardLayout/ICardParamsInvoker")]
		public interface ICardParams : IJavaObject, IDisposable {

			/// <summary>
			/// The connector names the static handler on ICardParamsInvoker and the Koloda
			/// assembly. Java reaches a managed implementer through that handler, not through
			/// OnParamsMeasure on the invoker.
			/// </summary>
			[Register ("onParamsMeasure", "(Landroid/widget/FrameLayout$LayoutParams;)V", "GetOnParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_Handler:Com.Pellavex.Library.CardLayout/ICardParamsInvoker, Koloda")]
			void OnParamsMeasure (global::Android.Widget.FrameLayout.LayoutParams layoutParamsCardView);
		}

		/// <summary>
		/// Managed proxy for a Java object implementing CardParams; calling OnParamsMeasure on it
		/// makes a virtual JNI call into that object.
		/// </summary>
		[global::Android.Runtime.Register ("com/pellavex/library/CardLayout$CardParams", DoNotGenerateAcw=true)]
		internal class ICardParamsInvoker : global::Java.Lang.Object, ICardParams {

			static readonly JniPeerMembers _members = new JniPeerMembers ("com/pellavex/library/CardLayout$CardParams", typeof (ICardParamsInvoker));

			/// <summary>
			/// Global reference to the wrapped object's own Java class, taken in the constructor
			/// and released in Dispose. Method IDs are looked up against it.
			/// </summary>
			IntPtr class_ref;

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static new ICardParams GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICardParams> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Validate runs inside the base constructor argument, so a handle of the wrong
				// type is rejected with InvalidCastException before any wrapper state exists. The
				// message names the actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pellavex.library.CardLayout.CardParams"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global class reference is deleted once and then zeroed, so Dispose can run
				// more than once without freeing the same reference twice. The base class then
				// handles the object reference.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ICardParamsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// stays valid after this JNI frame, and then the local one is deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// One delegate per process, created on first request and kept in a static field so the
			/// delegate handed to the native side stays reachable.
			/// </summary>
			static Delegate cb_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_;
#pragma warning disable 0169
			/// <summary>
			/// Reached by name through the connector string in the ICardParams Register attribute
			/// rather than from C# code.
			/// </summary>
			static Delegate GetOnParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_Handler ()
			{
				if (cb_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_ == null)
					cb_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_);
				return cb_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_;
			}

			static void n_OnParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_layoutParamsCardView)
			{
				// DoNotTransfer is used because both references belong to the Java caller for the
				// length of this native call and must not be deleted here.
				global::Com.Pellavex.Library.CardLayout.ICardParams __this = global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.CardLayout.ICardParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Widget.FrameLayout.LayoutParams layoutParamsCardView = global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout.LayoutParams> (native_layoutParamsCardView, JniHandleOwnership.DoNotTransfer);
				// Dispatches to the managed implementation found for the Java this object.
				__this.OnParamsMeasure (layoutParamsCardView);
			}
#pragma warning restore 0169

			IntPtr id_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_;
			public unsafe void OnParamsMeasure (global::Android.Widget.FrameLayout.LayoutParams layoutParamsCardView)
			{
				// The method ID is looked up once per invoker on its first call and cached in the
				// instance field, because class_ref can differ between implementing classes.
				if (id_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_ == IntPtr.Zero)
					id_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_ = JNIEnv.GetMethodID (class_ref, "onParamsMeasure", "(Landroid/widget/FrameLayout$LayoutParams;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (layoutParamsCardView == null ? IntPtr.Zero : ((global::Java.Lang.Object) layoutParamsCardView).Handle);
				// CallVoidMethod is a virtual JNI call, so the wrapped object's own Java
				// implementation runs. layoutParamsCardView may be null and is then passed as a
				// JNI null reference.
				JNIEnv.CallVoidMethod (Handle, id_onParamsMeasure_Landroid_widget_FrameLayout_LayoutParams_, __args);
			}

		}

		/// <summary>
		/// Binds the nested Java class CardLayout$Companion. Only the peer plumbing is exposed, and
		/// instances come only from existing Java references through the internal constructor.
		/// </summary>
		[global::Android.Runtime.Register ("com/pellavex/library/CardLayout$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/CardLayout$Companion", typeof (Companion));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
