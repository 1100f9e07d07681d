/*
 * Exposes the Java nested class RTLMask$Factory to .NET and forwards GetOrCreate to its Java
 * getOrCreate method over JNI. The static peer-members table _members resolves the Java class and
 * backs class_ref, JniPeerMembers and both threshold properties. GetOrCreate turns its arguments
 * into JNI local references, calls the Java method, wraps the result as a managed RTLMask, and
 * always frees those references.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace InputMask.Helper
{
    public sealed partial class RTLMask {

        [global::Android.Runtime.Register("com/prinotec/inputmask/helper/RTLMask$Factory", DoNotGenerateAcw=true)]
        public sealed class Factory : global::Java.Lang.Object {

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
            /// Wraps a Java object that already exists; transfer says whether this wrapper takes
            /// over the reference it is handed.
            /// </summary>
            internal Factory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            [Register ("getOrCreate", "(Ljava/lang/String;Ljava/util/List;)Lcom/prinotec/inputmask/helper/RTLMask;", "")]
            public unsafe global::InputMask.Helper.RTLMask? GetOrCreate (string? format, global::System.Collections.Generic.IList<global::InputMask.Model.Notation>? customNotations)
            {
                IntPtr native_format = JNIEnv.NewString (format);
                // The notation list is marshalled into a Java list local reference so the Java
                // method can take it as a java.util.List.
                IntPtr native_customNotations = JavaList<global::InputMask.Model.Notation>.ToLocalJniHandle (customNotations);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (native_format);
                    __args [1] = new JniArgumentValue (native_customNotations);
                    // The call is nonvirtual, so it runs the Java getOrCreate that Factory
                    // declares; the JNI signature string must match that method exactly.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOrCreate.(Ljava/lang/String;Ljava/util/List;)Lcom/prinotec/inputmask/helper/RTLMask;", this, __args);
                    // TransferLocalRef gives the returned local reference to the wrapper, which
                    // then owns its release.
                    return global::Java.Lang.Object.GetObject<global::InputMask.Helper.RTLMask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // The finally block frees both local references even if the Java call throws,
                    // so they cannot pile up in the JNI local reference table.
                    JNIEnv.DeleteLocalRef (native_format);
                    JNIEnv.DeleteLocalRef (native_customNotations);
                    // Keeps the managed list reachable until the Java call is done with its
                    // marshalled copy.
                    GC.KeepAlive (customNotations);
                }
            }

            /// <summary>
            /// Keyed by the JNI class name, so every JNI lookup in this class fails if the name no
            /// longer matches the Java class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prinotec/inputmask/helper/RTLMask$Factory", typeof (Factory));
        }
    }
}
