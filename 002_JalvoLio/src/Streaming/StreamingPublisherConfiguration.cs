/*
 * Wraps a Java-side per-publisher configuration so managed code can edit its labels through JNI.
 * No public constructor is shown, so instances come from
 * StreamingConfiguration.GetStreamingPublisherConfiguration or from a Java handle passed to the
 * protected constructor. Each public label method forwards to one Java method, converting strings
 * and dictionaries to Java objects and deleting the local references afterwards.
 */
using System;
using System.Collections.Generic;
using JalvoLio.Utils.Cpp;
using Java.Interop;
using Android.Runtime;

namespace JalvoLio.Streaming
{
    /// <summary>
    /// Binds to an existing Java class; DoNotGenerateAcw means no Java class is produced from this
    /// type.
    /// </summary>
    [Register ("com/jalvolio/streaming/StreamingPublisherConfiguration", DoNotGenerateAcw = true)]
    public sealed class StreamingPublisherConfiguration : CppJavaBinder, IStreamingPublisherConfiguration
    {
        /// <summary>
        /// Per-type cache of the Java class and method IDs. The name-plus-signature strings below
        /// are resolved through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/streaming/StreamingPublisherConfiguration", typeof (StreamingPublisherConfiguration));
        static Delegate cb_destroyCppObject;

        /// <summary>
        /// Copies the read-only labels into an IDictionary and sends them all as one java.util.Map
        /// in a single Java call.
        /// </summary>
        public void AddLabels(IReadOnlyDictionary<string,string> labels)
        {
            var labelsMap = labels.ToDictionary ();

            AddLabelsNative (labelsMap);
        }

        public void RemoveAllLabels()
        {
            RemoveAllLabelsNative ();
        }

        /// <summary>
        /// The name is sent unchanged as a Java string.
        /// </summary>
        public void RemoveLabel(string name)
        {
            RemoveLabelNative (name);
        }

        /// <summary>
        /// Name and value each become a Java string for one Java call.
        /// </summary>
        public void SetLabel(string name, string value)
        {
            SetLabelNative (name, value);
        }

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java handle under the given ownership rule.
        /// </summary>
        protected StreamingPublisherConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register ("addLabels", "(Ljava/util/Map;)V", "")]
        unsafe void AddLabelsNative (IDictionary<string, string> p0)
        {
            // The map local reference is deleted in finally even if the call throws, and p0 is
            // kept alive until then.
            IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("addLabels.(Ljava/util/Map;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Lazily creates the callback delegate and holds it in the static field, so JNI keeps
        /// calling a live delegate.
        /// </summary>
        static Delegate GetDestroyCppObjectHandler ()
        {
            if (cb_destroyCppObject == null)
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyCppObject);
            return cb_destroyCppObject;
        }

        /// <summary>
        /// Callback from Java that resolves the peer without taking ownership of native__this, then
        /// runs the managed override.
        /// </summary>
        static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
        {
            StreamingPublisherConfiguration __this = global::Java.Lang.Object.GetObject<StreamingPublisherConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DestroyCppObject ();
        }

        /// <summary>
        /// Virtual call, so the most-derived Java implementation runs.
        /// </summary>
        [Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("destroyCppObject.()V", this, null);
        }

        [Register ("removeAllLabels", "()V", "")]
        unsafe void RemoveAllLabelsNative ()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("removeAllLabels.()V", this, null);
        }

        [Register ("removeLabel", "(Ljava/lang/String;)V", "")]
        unsafe void RemoveLabelNative (string p0)
        {
            // The name's Java string is deleted in finally even if the call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("removeLabel.(Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [Register ("setLabel", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        unsafe void SetLabelNative (string p0, string p1)
        {
            // Both strings are created before the try, and both references are deleted after the
            // call returns or throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLabel.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }
    }
}
