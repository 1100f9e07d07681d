/*
 * Lets .NET code and the Java runtime exchange a listener with a single callback that receives a
 * behavior, in either direction. When Java hands over an object that implements the Java
 * interface, IBehaviorListenerInvoker wraps its handle, checks its class, keeps a global reference
 * to that class and calls onBehavior through JNI with a method ID it caches. When Java calls into
 * a .NET implementation, the handler getter named in the interface's Register attribute supplies a
 * delegate to the static n_ method, which turns raw handles back into managed objects and forwards
 * the call. IBehaviorListenerImplementor is a Java-visible peer that turns each callback into an
 * EventHandler call carrying BehaviorEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/interface[@name='BehaviorListener']"
    [Register("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListenerInvoker")]
    public partial interface IBehaviorListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/interface[@name='BehaviorListener']/method[@name='onBehavior' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.components.behaviors.Behavior']]"
        [Register("onBehavior", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior;)V", "GetOnBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListenerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void OnBehavior(global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior behavior);
    }

    /// <summary>
    /// Wraps Java objects that already implement the interface; DoNotGenerateAcw keeps a new Java
    /// class from being emitted for this type.
    /// </summary>
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener", DoNotGenerateAcw = true)]
    internal class IBehaviorListenerInvoker : global::Java.Lang.Object, IBehaviorListener
    {
        /// <summary>
        /// Per-type JNI metadata keyed by the Java interface name; java_class_ref, JniPeerMembers
        /// and ThresholdType all read from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener", typeof (IBehaviorListenerInvoker));

        /// <summary>
        /// Class handle of the interface itself, used by Validate before any instance exists;
        /// unlike class_ref it is static and is not released in Dispose.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Returns the wrapped object's runtime class, not the interface class, so base-class JNI
        /// lookups resolve against the concrete Java type.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's runtime class, set in the constructor and
        /// deleted in Dispose; OnBehavior looks up its method ID on it, so it must still be
        /// non-zero when that call runs.
        /// </summary>
        IntPtr class_ref;

        public static IBehaviorListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IBehaviorListener> (handle, transfer);
        }

        /// <summary>
        /// Runs as the base-constructor argument, so a handle whose object does not implement the
        /// Java interface throws InvalidCastException before the base class takes the handle; the
        /// message names the object's actual class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.sfmcsdk.components.behaviors.BehaviorListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The global reference is deleted once and then zeroed, so a second Dispose does not
            // delete it again.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBehaviorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only in the current JNI
            // frame; promoting it to a global reference lets later calls use it, and the local one
            // is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Delegate cache, filled on the first request from the handler getter and reused after
        /// that.
        /// </summary>
        static Delegate? cb_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_;
#pragma warning disable 0169
        /// <summary>
        /// The runtime calls this to bind Java's onBehavior to n_OnBehavior. The cast names the
        /// shape: the JNI signature "(L…Behavior;)V" gives env and this as P, P, one object
        /// argument as L and a void return as V, hence _JniMarshal_PPL_V.
        /// </summary>
        static Delegate GetOnBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_Handler ()
        {
            if (cb_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_ == null)
                cb_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_);
            return cb_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_;
        }

        /// <summary>
        /// Entry point for calls from Java; DoNotTransfer leaves ownership of both incoming
        /// references with the caller, and the managed peer for native__this receives the call.
        /// </summary>
        static void n_OnBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_ (IntPtr jnienv, IntPtr native__this, IntPtr native_behavior)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var behavior = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior> (native_behavior, JniHandleOwnership.DoNotTransfer);
            __this.OnBehavior (behavior);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID, looked up on class_ref the first time OnBehavior runs.
        /// </summary>
        IntPtr id_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_;
        public unsafe void OnBehavior (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior behavior)
        {
            if (id_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_ == IntPtr.Zero)
                id_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_ = JNIEnv.GetMethodID (class_ref, "onBehavior", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior;)V");
            JValue* __args = stackalloc JValue [1];
            // A null behavior is sent as a zero handle, which Java receives as null.
            __args [0] = new JValue ((behavior == null) ? IntPtr.Zero : behavior.Handle);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onBehavior_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_Behavior_, __args);
        }
    }

    /// <summary>
    /// Java class registered under the mono/ prefix; each callback on that Java object is routed
    /// back into this .NET instance.
    /// </summary>
    [global::Android.Runtime.Register("mono/com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListenerImplementor")]
    internal sealed class IBehaviorListenerImplementor : global::Java.Lang.Object, IBehaviorListener
    {

        /// <summary>
        /// Object passed as the sender of every event raised from OnBehavior.
        /// </summary>
        object sender;

        /// <summary>
        /// The Java object is allocated with its no-argument constructor, the base class takes
        /// ownership of the returned local reference, and FinishCreateInstance runs that
        /// constructor only after the handle is attached to this instance.
        /// </summary>
        public IBehaviorListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) (this)).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Multicast subscribers; null means none are attached and callbacks are dropped.
        /// </summary>
        public EventHandler<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorEventArgs>? Handler;
        public void OnBehavior (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior behavior)
        {
            // Copying to a local first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var __h = Handler;
            if (__h != null)
                __h (sender, new global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorEventArgs (behavior));
        }

        /// <summary>
        /// True once every subscriber has been removed; value must not be null.
        /// </summary>
        internal static bool __IsEmpty (IBehaviorListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
