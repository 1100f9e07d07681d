/*
 * Exposes the Java class RTLMaskKt to .NET with only JNI plumbing: a handle-wrapping constructor
 * and class lookup through _members.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace InputMask.Helper
{
    [global::Android.Runtime.Register("com/prinotec/inputmask/helper/RTLMaskKt", DoNotGenerateAcw=true)]
    public sealed class RTLMaskKt : global::Java.Lang.Object {

        internal new static IntPtr class_ref {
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
        /// Only wraps an existing Java object. No constructor here creates a new one.
        /// </summary>
        internal RTLMaskKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Resolves the Java class by this JNI name.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prinotec/inputmask/helper/RTLMaskKt", typeof (RTLMaskKt));
    }
}
