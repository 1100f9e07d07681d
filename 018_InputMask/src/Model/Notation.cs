/*
 * Wraps a Java data class that holds a character, a character-set string and an isOptional flag.
 * The constructor and Copy both marshal the string through a temporary Java string that is deleted
 * afterwards. The three properties and Component1 to Component3 read the stored values back
 * through nonvirtual JNI calls. Copy returns a separate Notation built from the values it is given
 * and leaves this object unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace InputMask.Model
{
    [Register("com/redmadrobot/inputmask/model/Notation", DoNotGenerateAcw = true)]
    public sealed class Notation : Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/model/Notation", typeof(Notation));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        internal Notation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(CLjava/lang/String;Z)V", "")]
        public unsafe Notation(char character,string characterSet,bool isOptional) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(CLjava/lang/String;Z)V";
            // Stops if a Java object is already attached, so the wrapper never gets a second Java
            // instance.
            if (Handle != IntPtr.Zero)
                return;

            // The temporary Java string only needs to live until the constructor returns. The
            // finally block deletes it even if construction throws.
            IntPtr nativeCharacterSet = JNIEnv.NewString(characterSet);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                // A .NET char crosses JNI as a 16-bit Java char, which is one UTF-16 code unit. A
                // character that needs a surrogate pair therefore cannot be stored here.
                args[0] = new JniArgumentValue(character);
                args[1] = new JniArgumentValue(nativeCharacterSet);
                args[2] = new JniArgumentValue(isOptional);
                // The Java object is created for the runtime type and attached before the Java
                // constructor runs in FinishCreateInstance.
                var created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeCharacterSet);
            }
        }

        public unsafe char Character
        {
            [Register("getCharacter", "()C", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualCharMethod("getCharacter.()C", this, null);
            }
        }

        public unsafe string CharacterSet
        {
            [Register("getCharacterSet", "()Ljava/lang/String;", "")]
            get
            {
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getCharacterSet.()Ljava/lang/String;", this, null);
                // Copies the Java string into a new .NET string and releases the local reference.
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe bool IsOptional
        {
            [Register("isOptional", "()Z", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("isOptional.()Z", this, null);
            }
        }

        /// <summary>
        /// Component1 to Component3 call the Java componentN methods. Each returns the same value
        /// as the matching property, in constructor order.
        /// </summary>
        [Register("component1", "()C", "")]
        public unsafe char Component1()
        {
            return _members.InstanceMethods.InvokeNonvirtualCharMethod("component1.()C", this, null);
        }

        [Register("component2", "()Ljava/lang/String;", "")]
        public unsafe string Component2()
        {
            var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Ljava/lang/String;", this, null);
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("component3", "()Z", "")]
        public unsafe bool Component3()
        {
            return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("component3.()Z", this, null);
        }

        /// <summary>
        /// All three values must be given. To keep one of them unchanged, pass the current value
        /// read from its property.
        /// </summary>
        [Register("copy", "(CLjava/lang/String;Z)Lcom/redmadrobot/inputmask/model/Notation;", "")]
        public unsafe Notation Copy(char character, string characterSet, bool isOptional)
        {
            IntPtr nativeCharacterSet = JNIEnv.NewString(characterSet);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(character);
                args[1] = new JniArgumentValue(nativeCharacterSet);
                args[2] = new JniArgumentValue(isOptional);
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(CLjava/lang/String;Z)Lcom/redmadrobot/inputmask/model/Notation;", this, args);
                // The result wraps a separate Java object. The receiver is not modified.
                return GetObject<Notation>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeCharacterSet);
            }
        }
    }
}
