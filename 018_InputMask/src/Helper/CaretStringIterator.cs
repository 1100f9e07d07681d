/*
 * Wraps a Java iterator over a caret string so that .NET code can create one, read its position
 * and override how it steps. The public constructor builds the Java object from a caret string and
 * a starting index. CaretString and CurrentIndex then read or move that object's state through
 * nonvirtual JNI calls, and the Java object keeps the only copy of that state. Next,
 * InsertionAffectsCaret and DeletionAffectsCaret work in both directions. Calls from .NET reach
 * the Java implementation, while each Get…Handler gives Java a delegate whose n_ method finds the
 * managed wrapper and runs its override.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace InputMask.Helper
{
    [Register("com/redmadrobot/inputmask/helper/CaretStringIterator", DoNotGenerateAcw = true)]
    public class CaretStringIterator : Java.Lang.Object
    {
        /// <summary>
        /// Callback delegates, each created on first request by its Get…Handler and then reused.
        /// Keeping them in static fields also keeps them reachable while Java may still call them.
        /// </summary>
        private static Delegate cb_deletionAffectsCaret;
        private static Delegate cb_insertionAffectsCaret;
        private static Delegate cb_next;

        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/helper/CaretStringIterator", typeof(CaretStringIterator));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Attaches a wrapper to an existing Java instance without creating a new one. It is
        /// protected, so subclasses and the runtime can use it.
        /// </summary>
        protected CaretStringIterator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/redmadrobot/inputmask/model/CaretString;I)V", "")]
        public unsafe CaretStringIterator(Model.CaretString caretString, int currentIndex) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(Lcom/redmadrobot/inputmask/model/CaretString;I)V";
            // If a Java object is already attached, creating another one would leave it orphaned,
            // so construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // A null caret string is passed as a zero handle. The index goes over as a plain Java
            // int.
            args[0] = new JniArgumentValue(caretString == null ? IntPtr.Zero : caretString.Handle);
            args[1] = new JniArgumentValue(currentIndex);
            // StartCreateInstance creates the Java object for the actual runtime type, so a
            // managed subclass gets its own Java peer. SetHandle attaches it before
            // FinishCreateInstance runs the Java constructor, so callbacks during construction can
            // already find this wrapper.
            var created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            // Keeps the caret string wrapper alive until the Java constructor has used its handle.
            GC.KeepAlive(caretString);
        }

        /// <summary>
        /// Each read makes a JNI call and wraps whatever caret string the Java object holds at that
        /// moment.
        /// </summary>
        protected unsafe Model.CaretString CaretString
        {
            [Register("getCaretString", "()Lcom/redmadrobot/inputmask/model/CaretString;", "")]
            get
            {
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getCaretString.()Lcom/redmadrobot/inputmask/model/CaretString;", this, null);
                return GetObject<Model.CaretString>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// There is no managed backing field. Every get and set goes straight to the Java object,
        /// so a value written here is immediately the Java object's position.
        /// </summary>
        protected unsafe int CurrentIndex
        {
            [Register("getCurrentIndex", "()I", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("getCurrentIndex.()I", this, null);
            }
            [Register("setCurrentIndex", "(I)V", "")]
            set
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setCurrentIndex.(I)V", this, args);
            }
        }

        /// <summary>
        /// Named in the Register attribute of Next. Java uses the delegate it returns to reach a
        /// managed override of next.
        /// </summary>
        private static Delegate GetNextHandler()
        {
            if (cb_next == null)
                cb_next = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_Next));
            return cb_next;
        }

        private static IntPtr n_Next(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer, because the handle belongs to the current JNI call and the wrapper
            // must not delete it.
            var self = GetObject<CaretStringIterator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed result into a new local reference for Java to receive. A null
            // Character becomes a zero handle.
            return JNIEnv.ToLocalJniHandle(self.Next());
        }

        [Register("next", "()Ljava/lang/Character;", "GetNextHandler")]
        public virtual unsafe Java.Lang.Character Next()
        {
            var result = _members.InstanceMethods.InvokeVirtualObjectMethod("next.()Ljava/lang/Character;", this, null);
            // A null Java result comes back as a null Character, so callers must check before
            // reading its value.
            return GetObject<Java.Lang.Character>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        private static Delegate GetInsertionAffectsCaretHandler()
        {
            if (cb_insertionAffectsCaret == null)
                cb_insertionAffectsCaret = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_InsertionAffectsCaret));
            return cb_insertionAffectsCaret;
        }

        private static bool n_InsertionAffectsCaret(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<CaretStringIterator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.InsertionAffectsCaret();
        }

        [Register("insertionAffectsCaret", "()Z", "GetInsertionAffectsCaretHandler")]
        public virtual unsafe bool InsertionAffectsCaret()
        {
            // No result is cached: each call crosses JNI and returns the Java answer unchanged.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("insertionAffectsCaret.()Z", this, null);
        }

        private static Delegate GetDeletionAffectsCaretHandler()
        {
            if (cb_deletionAffectsCaret == null)
                cb_deletionAffectsCaret = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_DeletionAffectsCaret));
            return cb_deletionAffectsCaret;
        }

        private static bool n_DeletionAffectsCaret(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<CaretStringIterator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.DeletionAffectsCaret();
        }

        [Register("deletionAffectsCaret", "()Z", "GetDeletionAffectsCaretHandler")]
        public virtual unsafe bool DeletionAffectsCaret()
        {
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("deletionAffectsCaret.()Z", this, null);
        }
    }
}
