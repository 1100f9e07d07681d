/*
 * Wraps a Java value object that bundles a State, two optional Character values and a pass flag,
 * the type returned by State.Accept and State.Autocomplete. The public constructor creates the
 * Java object from those four values. Each property reads one of them back through a nonvirtual
 * JNI call. No setters are exposed, so a Next is read-only from .NET.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace InputMask.Model
{
    [Register("com/redmadrobot/inputmask/model/Next", DoNotGenerateAcw = true)]
    public sealed class Next : Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/model/Next", typeof(Next));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        internal Next(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/redmadrobot/inputmask/model/State;Ljava/lang/Character;ZLjava/lang/Character;)V", "")]
        public unsafe Next(State state,Java.Lang.Character insert,bool pass,Java.Lang.Character value) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcom/redmadrobot/inputmask/model/State;Ljava/lang/Character;ZLjava/lang/Character;)V";
            // Stops if a Java object is already attached, so no second Java instance is created
            // for this wrapper.
            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* args = stackalloc JniArgumentValue[4];
            // A null state or null character becomes a zero handle, which Java receives as null.
            // pass is a primitive boolean and always has a value.
            args[0] = new JniArgumentValue(state == null ? IntPtr.Zero : state.Handle);
            args[1] = new JniArgumentValue(insert == null ? IntPtr.Zero : insert.Handle);
            args[2] = new JniArgumentValue(pass);
            args[3] = new JniArgumentValue(value == null ? IntPtr.Zero : value.Handle);
            // The Java object is created for the runtime type and attached with SetHandle before
            // the Java constructor runs in FinishCreateInstance.
            var created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            // Keeps the three argument wrappers alive until the Java constructor has read their
            // handles.
            GC.KeepAlive(state);
            GC.KeepAlive(insert);
            GC.KeepAlive(value);
        }

        public unsafe Java.Lang.Character Insert
        {
            [Register("getInsert", "()Ljava/lang/Character;", "")]
            get
            {
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getInsert.()Ljava/lang/Character;", this, null);
                // Returns null when the Java getter returns null, so callers must check before
                // unboxing.
                return GetObject<Java.Lang.Character>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe bool Pass
        {
            [Register("getPass", "()Z", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getPass.()Z", this, null);
            }
        }

        public unsafe State State
        {
            [Register("getState", "()Lcom/redmadrobot/inputmask/model/State;", "")]
            get
            {
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getState.()Lcom/redmadrobot/inputmask/model/State;", this, null);
                // Returns a wrapper for the stored State, or null if the object was built with a
                // null state.
                return GetObject<State>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe Java.Lang.Character Value
        {
            [Register("getValue", "()Ljava/lang/Character;", "")]
            get
            {
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getValue.()Ljava/lang/Character;", this, null);
                return GetObject<Java.Lang.Character>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
