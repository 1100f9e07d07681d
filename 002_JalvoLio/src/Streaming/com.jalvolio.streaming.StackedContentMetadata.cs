/*
 * Wraps the Java class com/jalvolio/streaming/StackedContentMetadata, which the nested builder's
 * Build call produces. It offers no getters of its own; instances come from JNI references, and
 * its release path forwards to Java destroyCppObject.
 */
using System;
using JalvoLio.Utils.Cpp;
using Android.Runtime;
using Java.Interop;

namespace JalvoLio.Streaming
{
    [Register("com/jalvolio/streaming/StackedContentMetadata", DoNotGenerateAcw = true)]
    public sealed partial class StackedContentMetadata : CppJavaBinder, IStackedContentMetadata
    {
        /// <summary>
        /// Shared member table for the metadata class, separate from the builder's table.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvolio/streaming/StackedContentMetadata", typeof(StackedContentMetadata));

        /// <summary>
        /// Cached callback delegate, created on first use by GetDestroyCppObjectHandler.
        /// </summary>
        private static Delegate cb_destroyCppObject;

        /// <summary>
        /// Each call returns a new builder, and with it a new Java builder object.
        /// </summary>
        public static IStackedContentMetadataBuilder Builder()
        {
            return new StackedContentMetadataBuilder();
        }

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when a Java metadata reference, such as the one returned by the builder's build
        /// call, is wrapped as a managed object.
        /// </summary>
        private StackedContentMetadata(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private static Delegate GetDestroyCppObjectHandler()
        {
            if (cb_destroyCppObject == null)
            {
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_DestroyCppObject));
            }
            return cb_destroyCppObject;
        }

        private static void n_DestroyCppObject(IntPtr jnienv, IntPtr nativeThis)
        {
            // The Java this-reference is not owned here, hence DoNotTransfer.
            Java.Lang.Object.GetObject<StackedContentMetadata>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer).DestroyCppObject();
        }

        [Register("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("destroyCppObject.()V", this, null);
        }
    }
}
