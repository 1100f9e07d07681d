/*
 * Binds the Java class com/pellavex/library/CardOperator, which is built from a Koloda, a
 * CardLayout, an adapter position and a CardCallback. The public constructor passes these to the
 * Java constructor through the same allocate, bind and construct sequence that CardLayout uses.
 * The four read-only properties fetch the values back from Java on each access.
 * AnimateOffScreenLeft and AnimateOffScreenRight forward a duration and two flags to the matching
 * Java methods, and the nested Companion class exposes no members of its own.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Pellavex.Library
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']"
	[global::Android.Runtime.Register ("com/pellavex/library/CardOperator", DoNotGenerateAcw=true)]
	public sealed unsafe class CardOperator : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class and the IDs of the methods called below, keyed by strings of the
		/// form name.signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/CardOperator", typeof (CardOperator));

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

		/// <summary>
		/// Wraps an existing Java CardOperator reference without constructing a new Java object.
		/// </summary>
		internal CardOperator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/constructor[@name='CardOperator' and count(parameter)=4 and parameter[1][@type='com.pellavex.library.Koloda'] and parameter[2][@type='com.pellavex.library.CardLayout'] and parameter[3][@type='int'] and parameter[4][@type='com.pellavex.library.CardCallback']]"
		[Register (".ctor", "(Lcom/pellavex/library/Koloda;Lcom/pellavex/library/CardLayout;ILcom/pellavex/library/CardCallback;)V", "")]
		public unsafe CardOperator (global::Com.Pellavex.Library.Koloda koloda, global::Com.Pellavex.Library.CardLayout cardView, int adapterPosition, global::Com.Pellavex.Library.ICardCallback cardCallback) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this wrapper already stands for an existing Java object, so
			// no new one is constructed.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			// Null reference arguments become JNI null references. adapterPosition travels as a
			// plain JNI int and is not range-checked here.
			__args [0] = new JniArgumentValue (koloda == null ? IntPtr.Zero : ((global::Java.Lang.Object) koloda).Handle);
			__args [1] = new JniArgumentValue (cardView == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardView).Handle);
			__args [2] = new JniArgumentValue (adapterPosition);
			__args [3] = new JniArgumentValue (cardCallback == null ? IntPtr.Zero : ((global::Java.Lang.Object) cardCallback).Handle);
			// The handle is bound to this wrapper before FinishCreateInstance runs the Java
			// constructor, so the peer is already in place if that constructor calls back.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/pellavex/library/Koloda;Lcom/pellavex/library/CardLayout;ILcom/pellavex/library/CardCallback;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/pellavex/library/Koloda;Lcom/pellavex/library/CardLayout;ILcom/pellavex/library/CardCallback;)V", this, __args);
			// Keeps the three reference arguments alive until the Java constructor has used their
			// handles.
			GC.KeepAlive (koloda);
			GC.KeepAlive (cardView);
			GC.KeepAlive (cardCallback);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/method[@name='getAdapterPosition' and count(parameter)=0]"
		public int AdapterPosition {
			[Register ("getAdapterPosition", "()I", "GetGetAdapterPositionHandler")]
			get {
				// Read from Java on every access. There is no setter, so the position can't be
				// changed through this wrapper.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getAdapterPosition.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/method[@name='getCardCallback' and count(parameter)=0]"
		public global::Com.Pellavex.Library.ICardCallback CardCallback {
			[Register ("getCardCallback", "()Lcom/pellavex/library/CardCallback;", "GetGetCardCallbackHandler")]
			get {
				// Each read makes a JNI call and wraps the result; a null Java value yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.ICardCallback> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardCallback.()Lcom/pellavex/library/CardCallback;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/method[@name='getCardView' and count(parameter)=0]"
		public global::Com.Pellavex.Library.CardLayout CardView {
			[Register ("getCardView", "()Lcom/pellavex/library/CardLayout;", "GetGetCardViewHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.CardLayout> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCardView.()Lcom/pellavex/library/CardLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/method[@name='getKoloda' and count(parameter)=0]"
		public global::Com.Pellavex.Library.Koloda Koloda {
			[Register ("getKoloda", "()Lcom/pellavex/library/Koloda;", "GetGetKolodaHandler")]
			get {
				// Calls Java on each access and wraps the current Koloda reference; a zero handle
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.Koloda> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getKoloda.()Lcom/pellavex/library/Koloda;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/method[@name='animateOffScreenLeft' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("animateOffScreenLeft", "(IZZ)V", "")]
		public unsafe void AnimateOffScreenLeft (int duration, bool notify, bool isClicked)
		{
			// duration is passed unchanged as a JNI int and the two flags as JNI booleans. Their
			// meaning and accepted range are decided by the Java method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (duration);
			__args [1] = new JniArgumentValue (notify);
			__args [2] = new JniArgumentValue (isClicked);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("animateOffScreenLeft.(IZZ)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator']/method[@name='animateOffScreenRight' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[Register ("animateOffScreenRight", "(IZZ)V", "")]
		public unsafe void AnimateOffScreenRight (int duration, bool notify, bool isClicked)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (duration);
			__args [1] = new JniArgumentValue (notify);
			__args [2] = new JniArgumentValue (isClicked);
			// Uses the same argument layout as AnimateOffScreenLeft, sent to the right-hand Java
			// method.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("animateOffScreenRight.(IZZ)V", this, __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.library']/class[@name='CardOperator.Companion']"
		[Register ("com/pellavex/library/CardOperator$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Peer table for the nested Java Companion class; the class only wraps existing
			/// references through its internal constructor.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/CardOperator$Companion", typeof (Companion));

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
