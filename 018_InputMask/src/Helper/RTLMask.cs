/*
 * Exposes the Java class RTLMask, a subclass of Mask, to .NET. It can either wrap an existing Java
 * object or build a new one from a format string and custom notations. The new object is created
 * in two JNI steps, start and then finish. The managed peer is bound to the Java object between
 * those steps.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace InputMask.Helper
{
    [global::Android.Runtime.Register("com/prinotec/inputmask/helper/RTLMask", DoNotGenerateAcw=true)]
    public sealed partial class RTLMask : global::InputMask.Helper.Mask {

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
        /// Wraps an existing Java RTLMask without running any Java constructor.
        /// </summary>
        internal RTLMask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register (".ctor", "(Ljava/lang/String;Ljava/util/List;)V", "")]
        public unsafe RTLMask (string? format, global::System.Collections.Generic.IList<global::InputMask.Model.Notation>? customNotations) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this peer, so building
            // another would create a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_format = JNIEnv.NewString (format);
            IntPtr native_customNotations = JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle (customNotations);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_format);
                __args [1] = new JniArgumentValue (native_customNotations);
                // Allocates the Java object for this.GetType(), which is always RTLMask because
                // the class is sealed. The Java constructor has not run yet.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/List;)V", this.GetType (), __args);
                // Binds the handle before FinishCreateInstance, so this peer is already attached
                // when the Java constructor runs.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor with the same marshalled arguments. The signature
                // string must match the one given to StartCreateInstance.
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/List;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_format);
                JNIEnv.DeleteLocalRef (native_customNotations);
                GC.KeepAlive (customNotations);
            }
        }
        /// <summary>
        /// Shared JNI member table. The constructor and every property above use it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prinotec/inputmask/helper/RTLMask", typeof (RTLMask));
    }
}
