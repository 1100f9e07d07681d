/*
 * Exposes the Java enum com/pellavex/library/AnimationCycle to managed code as a sealed wrapper
 * over Java.Lang.Enum. Each of the three static properties reads the matching Java static field
 * through JNI on every access and wraps the returned reference. ValueOf and Values call the enum's
 * static valueOf and values methods. All lookups go through the one static _members table, which
 * resolves the Java class and caches field and method IDs by their name-and-signature keys.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Pellavex.Library
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pellavex.library']/class[@name='AnimationCycle']"
	[global::Android.Runtime.Register ("com/pellavex/library/AnimationCycle", DoNotGenerateAcw=true)]
	public sealed class AnimationCycle : global::Java.Lang.Enum {

		[Register ("ANIMATION_IN_PROGRESS")]
		public static global::Com.Pellavex.Library.AnimationCycle AnimationInProgress {
			get {
				// The key is the field name, a dot, and its JNI type descriptor. TransferLocalRef
				// hands the local reference to the wrapper layer, so nothing here has to delete
				// it.
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.AnimationCycle> (_members.StaticFields.GetObjectValue ("ANIMATION_IN_PROGRESS.Lcom/pellavex/library/AnimationCycle;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ANIMATION_START")]
		public static global::Com.Pellavex.Library.AnimationCycle AnimationStart {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.AnimationCycle> (_members.StaticFields.GetObjectValue ("ANIMATION_START.Lcom/pellavex/library/AnimationCycle;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("NO_ANIMATION")]
		public static global::Com.Pellavex.Library.AnimationCycle NoAnimation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.AnimationCycle> (_members.StaticFields.GetObjectValue ("NO_ANIMATION.Lcom/pellavex/library/AnimationCycle;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pellavex/library/AnimationCycle", typeof (AnimationCycle));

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

		internal AnimationCycle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='AnimationCycle']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/pellavex/library/AnimationCycle;", "")]
		public static unsafe global::Com.Pellavex.Library.AnimationCycle ValueOf (string name)
		{
			// The Java string is a JNI local reference owned by this method. The finally block
			// deletes it even when valueOf throws, for example on a name that matches no constant;
			// that Java exception then surfaces as a managed exception.
			global::System.IntPtr native_name = JNIEnv.NewString (name);
			try {
				// There is one stack slot per Java parameter. It lives only until this method
				// returns, which is enough because the call is synchronous.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/pellavex/library/AnimationCycle;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Pellavex.Library.AnimationCycle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pellavex.library']/class[@name='AnimationCycle']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/pellavex/library/AnimationCycle;", "")]
		public static unsafe global::Com.Pellavex.Library.AnimationCycle[] Values ()
		{
			// values takes no arguments, so null is passed for the argument block. GetArray copies
			// the returned Java array into a managed array of wrappers and frees the local array
			// reference.
			return (global::Com.Pellavex.Library.AnimationCycle[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/pellavex/library/AnimationCycle;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Pellavex.Library.AnimationCycle));
		}

	}
}
