/*
 * Wraps an abstract Java state type that links to another State through Child and can be
 * subclassed in .NET. Accept is abstract. A managed subclass implements it, and GetAccept_CHandler
 * gives Java a callback so that Java calls on such an object reach that override. StateInvoker is
 * the concrete wrapper for Java objects of this type that have no managed subclass, and it calls
 * the Java accept directly. Autocomplete and NextState work both ways in the same fashion,
 * returning a Next and the following State.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace InputMask.Model
{
    [Register("com/redmadrobot/inputmask/model/State", DoNotGenerateAcw = true)]
    public abstract class State : Java.Lang.Object
    {
        /// <summary>
        /// Callback delegates, each created on first request by its Get…Handler and reused
        /// afterwards. The static fields also keep them reachable for Java.
        /// </summary>
        private static Delegate cb_accept_C;
        private static Delegate cb_autocomplete;
        private static Delegate cb_nextState;

        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/model/State", typeof(State));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        protected State(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/redmadrobot/inputmask/model/State;)V", "")]
        public unsafe State(State child) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcom/redmadrobot/inputmask/model/State;)V";
            // Stops if a Java object is already attached, so construction never creates a second
            // Java instance.
            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(child == null ? IntPtr.Zero : child.Handle);
            // GetType() is always a concrete managed subclass, because State is abstract. The Java
            // object is created for that type so that Java calls on it can reach the managed
            // overrides.
            var created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
        }

        public unsafe State Child
        {
            [Register("getChild", "()Lcom/redmadrobot/inputmask/model/State;", "")]
            get
            {
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getChild.()Lcom/redmadrobot/inputmask/model/State;", this, null);
                // Returns null when the Java state has no child.
                return GetObject<State>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Takes one character and returns the Next describing the outcome. Every managed subclass
        /// must implement it.
        /// </summary>
        [Register("accept", "(C)Lcom/redmadrobot/inputmask/model/Next;", "GetAccept_CHandler")]
        public abstract Next Accept(char p0);

        private static Delegate GetAccept_CHandler()
        {
            if (cb_accept_C == null)
                cb_accept_C = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, char, IntPtr>(n_Accept_C));
            return cb_accept_C;
        }

        private static IntPtr n_Accept_C(IntPtr jnienv, IntPtr native__this, char p0)
        {
            // DoNotTransfer, because the handle belongs to the JNI call frame. The runtime then
            // maps it to the managed subclass instance that overrides Accept.
            var self = GetObject<State>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A null Next from the override becomes a zero handle for Java.
            return JNIEnv.ToLocalJniHandle(self.Accept(p0));
        }

        private static Delegate GetAutocompleteHandler()
        {
            if (cb_autocomplete == null)
                cb_autocomplete = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_Autocomplete));
            return cb_autocomplete;
        }

        private static IntPtr n_Autocomplete(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<State>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(self.Autocomplete());
        }

        [Register("autocomplete", "()Lcom/redmadrobot/inputmask/model/Next;", "GetAutocompleteHandler")]
        public virtual unsafe Next Autocomplete()
        {
            // Called from .NET, this runs the Java implementation. A managed override is reached
            // from Java through n_Autocomplete.
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("autocomplete.()Lcom/redmadrobot/inputmask/model/Next;", this, null);
            return GetObject<Next>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        private static Delegate GetNextStateHandler()
        {
            if (cb_nextState == null)
                cb_nextState = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_NextState));
            return cb_nextState;
        }

        private static IntPtr n_NextState(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<State>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(self.NextState());
        }

        [Register("nextState", "()Lcom/redmadrobot/inputmask/model/State;", "GetNextStateHandler")]
        public virtual unsafe State NextState()
        {
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("nextState.()Lcom/redmadrobot/inputmask/model/State;", this, null);
            // A null Java result comes back as null.
            return GetObject<State>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("com/redmadrobot/inputmask/model/State", DoNotGenerateAcw = true)]
    internal class StateInvoker : State
    {
        /// <summary>
        /// The new keyword hides State's table, so the invoker's calls resolve against the same
        /// Java class but are registered for the invoker type.
        /// </summary>
        internal new static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/model/State", typeof(StateInvoker));

        public StateInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        protected override Type ThresholdType => _members.ManagedPeerType;

        [Register("accept", "(C)Lcom/redmadrobot/inputmask/model/Next;", "GetAccept_CHandler")]
        public override unsafe Next Accept(char p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0);
            // InvokeAbstractObjectMethod makes a virtual JNI call, so the Java object's concrete
            // class supplies the accept implementation.
            var result = _members.InstanceMethods.InvokeAbstractObjectMethod("accept.(C)Lcom/redmadrobot/inputmask/model/Next;", this, args);
            return GetObject<Next>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
