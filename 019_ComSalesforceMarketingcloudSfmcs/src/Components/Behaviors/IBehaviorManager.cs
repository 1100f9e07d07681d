/*
 * Lets .NET code call a Java manager that registers and unregisters behavior listeners, and lets
 * Java call a .NET implementation of the same interface. IBehaviorManagerInvoker wraps a Java
 * object after checking that it implements the Java interface, keeps a global reference to its
 * class and caches one method ID per Java method on first use. Calls from Java enter through the
 * static n_ methods, which the handler getters named in the interface's Register attributes supply
 * as delegates, and which rebuild managed objects from raw handles before forwarding. A listener
 * passed to RegisterForBehaviors reaches Java as a handle, so its Java identity is what
 * UnregisterForAllBehaviors later sees.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/interface[@name='BehaviorManager']"
    [Register("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorManager", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManagerInvoker")]
    public partial interface IBehaviorManager : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/interface[@name='BehaviorManager']/method[@name='registerForBehaviors' and count(parameter)=2 and parameter[1][@type='java.util.EnumSet&lt;com.salesforce.marketingcloud.sfmcsdk.components.behaviors.BehaviorType&gt;'] and parameter[2][@type='com.salesforce.marketingcloud.sfmcsdk.components.behaviors.BehaviorListener']]"
        [Register("registerForBehaviors", "(Ljava/util/EnumSet;Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener;)V", "GetRegisterForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManagerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void RegisterForBehaviors(global::Java.Util.EnumSet behaviorTypes, global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener listener);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/interface[@name='BehaviorManager']/method[@name='unregisterForAllBehaviors' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.components.behaviors.BehaviorListener']]"
        [Register("unregisterForAllBehaviors", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener;)V", "GetUnregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManagerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void UnregisterForAllBehaviors(global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener listener);
    }

    /// <summary>
    /// Wraps Java objects that already implement the manager interface; DoNotGenerateAcw keeps a
    /// new Java class from being emitted for this type.
    /// </summary>
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorManager", DoNotGenerateAcw = true)]
    internal class IBehaviorManagerInvoker : global::Java.Lang.Object, IBehaviorManager
    {
        /// <summary>
        /// Per-type JNI metadata keyed by the Java interface name, shared by every instance and by
        /// java_class_ref.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorManager", typeof (IBehaviorManagerInvoker));

        /// <summary>
        /// Class handle of the interface, used by Validate before any instance is built; it is
        /// static and is not released in Dispose.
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
        /// Returns the wrapped object's concrete class, so base-class JNI lookups resolve against
        /// the actual Java type rather than the interface.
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
        /// Global reference to the wrapped object's runtime class; both cached method IDs are
        /// looked up on it, so it must be live whenever either method is first called.
        /// </summary>
        IntPtr class_ref;

        public static IBehaviorManager GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IBehaviorManager> (handle, transfer);
        }

        /// <summary>
        /// Evaluated as the base-constructor argument, so a handle to an object that does not
        /// implement the manager interface throws InvalidCastException before the base class takes
        /// ownership; the message names the object's real class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.sfmcsdk.components.behaviors.BehaviorManager"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The global reference is deleted once and zeroed, so a repeated Dispose does not
            // delete it twice; base cleanup runs last.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBehaviorManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The class is returned as a local reference that is valid only in the current JNI
            // frame; it is promoted to a global reference for later calls and the local one is
            // freed immediately.
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Delegate cache for registerForBehaviors, filled on the first request and reused after
        /// that.
        /// </summary>
        static Delegate? cb_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_;
#pragma warning disable 0169
        /// <summary>
        /// The runtime calls this to bind Java's registerForBehaviors to n_RegisterForBehaviors.
        /// The JNI signature "(Ljava/util/EnumSet;L…BehaviorListener;)V" has two object arguments
        /// and a void return, so with env and this the shape is P, P, L, L, V, hence
        /// _JniMarshal_PPLL_V.
        /// </summary>
        static Delegate GetRegisterForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_Handler ()
        {
            if (cb_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ == null)
                cb_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RegisterForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_);
            return cb_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_;
        }

        /// <summary>
        /// Entry point from Java; all three handles are resolved with DoNotTransfer, so the caller
        /// keeps ownership, and the EnumSet and the listener are handed to the managed peer
        /// unchanged.
        /// </summary>
        static void n_RegisterForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_behaviorTypes, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var behaviorTypes = global::Java.Lang.Object.GetObject<global::Java.Util.EnumSet> (native_behaviorTypes, JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.RegisterForBehaviors (behaviorTypes, listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for registerForBehaviors, looked up on class_ref on the first
        /// call.
        /// </summary>
        IntPtr id_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_;
        /// <summary>
        /// Passes both arguments as raw handles in a two-slot stack array; a null argument becomes
        /// a zero handle, which Java receives as null.
        /// </summary>
        public unsafe void RegisterForBehaviors (global::Java.Util.EnumSet behaviorTypes, global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener listener)
        {
            if (id_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ == IntPtr.Zero)
                id_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ = JNIEnv.GetMethodID (class_ref, "registerForBehaviors", "(Ljava/util/EnumSet;Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener;)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue ((behaviorTypes == null) ? IntPtr.Zero : ((global::Java.Lang.Object) behaviorTypes).Handle);
            // The cast to Java.Lang.Object requires listener to derive from it, for example an
            // IBehaviorListenerImplementor; any other IBehaviorListener implementation throws
            // InvalidCastException here.
            __args [1] = new JValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_registerForBehaviors_Ljava_util_EnumSet_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_, __args);
        }

        /// <summary>
        /// Delegate cache for unregisterForAllBehaviors, created once on first request.
        /// </summary>
        static Delegate? cb_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_;
#pragma warning disable 0169
        /// <summary>
        /// Binds Java's unregisterForAllBehaviors to n_UnregisterForAllBehaviors; one object
        /// argument and a void return give the _JniMarshal_PPL_V shape.
        /// </summary>
        static Delegate GetUnregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_Handler ()
        {
            if (cb_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ == null)
                cb_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_);
            return cb_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_;
        }

        /// <summary>
        /// Entry point from Java; the listener handle is resolved with DoNotTransfer and forwarded
        /// to the managed peer of native__this.
        /// </summary>
        static void n_UnregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var listener = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.UnregisterForAllBehaviors (listener);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for unregisterForAllBehaviors, looked up on class_ref on the
        /// first call.
        /// </summary>
        IntPtr id_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_;
        public unsafe void UnregisterForAllBehaviors (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorListener listener)
        {
            if (id_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ == IntPtr.Zero)
                id_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_ = JNIEnv.GetMethodID (class_ref, "unregisterForAllBehaviors", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorListener;)V");
            JValue* __args = stackalloc JValue [1];
            // As in RegisterForBehaviors, a null listener is sent as a zero handle, and a listener
            // that does not derive from Java.Lang.Object fails at the cast.
            __args [0] = new JValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_unregisterForAllBehaviors_Lcom_salesforce_marketingcloud_sfmcsdk_components_behaviors_BehaviorListener_, __args);
        }
    }
}
