/*
 * Wraps a Java-side streaming configuration and its nested builder so managed code can set
 * streaming options through JNI. Callers get a builder from Builder(), chain setters that each
 * forward one value to the matching Java builder method, and then call Build() to receive a
 * StreamingConfiguration peer for the object the Java side produced. Each call converts managed
 * arguments into JNI values or Java collections and invokes a Java method looked up by a
 * name-plus-signature string through the per-type _members cache. Any local reference a call
 * creates is released when the call ends. A built configuration then hands out per-publisher
 * StreamingPublisherConfiguration peers by publisher id.
 */
using System;
using System.Collections.Generic;
using JalvoLio.Utils.Cpp;
using Java.Interop;
using Android.Runtime;
using Java.Lang;

namespace JalvoLio.Streaming
{
    /// <summary>
    /// Managed peer for the Java class named in Register. DoNotGenerateAcw means the Java class is
    /// expected to exist already rather than being produced from this type. Instances come from the
    /// builder's Build() or from a Java handle passed to the protected constructor.
    /// </summary>
    [Register ("com/jalvolio/streaming/StreamingConfiguration", DoNotGenerateAcw = true)]
    public sealed class StreamingConfiguration : CppJavaBinder, IStreamingConfiguration
    {
        /// <summary>
        /// Per-type cache of the Java class reference and method IDs. Every invocation string below
        /// is resolved through it, so each name and JNI signature must match the Java method
        /// exactly or the lookup fails when the call is made.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/streaming/StreamingConfiguration", typeof (StreamingConfiguration));
        /// <summary>
        /// Cached delegate handed to JNI for the destroyCppObject callback. It is filled on first
        /// request by GetDestroyCppObjectHandler.
        /// </summary>
        static Delegate cb_destroyCppObject;

        /// <summary>
        /// Each call creates a new Java builder through the builder's parameterless constructor, so
        /// separate callers never share builder state.
        /// </summary>
        public static IStreamingConfigurationBuilder Builder ()
        {
            return new StreamingConfigurationBuilder();
        }

        /// <summary>
        /// Forwards the id unchanged and returns the managed peer of whatever publisher
        /// configuration the Java method returns for it.
        /// </summary>
        public StreamingPublisherConfiguration GetStreamingPublisherConfiguration(string publisherId)
        {
            return GetStreamingPublisherConfigurationNative(publisherId);
        }

        /// <summary>
        /// Raw JNI handle of the Java class, read from the cached peer type; it is the same value
        /// ThresholdClass reports.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Exposes this type's own cache so the base class invokes methods against this Java class
        /// rather than a base class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Together with ThresholdType, this tells the binding base which Java class and which
        /// managed type this peer represents.
        /// </summary>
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
        /// Used when wrapping an existing Java object. javaReference is its handle, and transfer
        /// says whether this peer takes over that reference or leaves it with the caller.
        /// </summary>
        protected StreamingConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (
            javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object through the Java constructor that takes another configuration.
        /// A null p0 is sent as a Java null.
        /// </summary>
        [Register (".ctor", "(Lcom/jalvolio/streaming/StreamingConfiguration;)V", "")]
        unsafe StreamingConfiguration (StreamingConfiguration p0)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call leaves Handle at zero, so a nonzero handle means a Java object is
            // already bound and creating a second one is skipped.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // One-slot argument buffer on the stack, matching the single parameter in the
                // signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // Allocates the Java object without running its constructor yet.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/jalvolio/streaming/StreamingConfiguration;)V", GetType (), __args);
                // Binds the new object to this peer and takes ownership of the local reference
                // before the constructor runs, so any callback from the Java constructor finds
                // this managed instance.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor with p0 on the already-bound object.
                _members.InstanceMethods.FinishCreateInstance ("(Lcom/jalvolio/streaming/StreamingConfiguration;)V", this, __args);
            } finally {
                // Keeps p0 reachable until the Java call finishes, so the handle copied into the
                // argument buffer stays valid.
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Lazily builds the JNI-callable delegate for n_DestroyCppObject and stores it in the
        /// static field. That field keeps it from being collected while Java may still call it, and
        /// later requests return the same delegate.
        /// </summary>
        static Delegate GetDestroyCppObjectHandler ()
        {
            if (cb_destroyCppObject == null)
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyCppObject);
            return cb_destroyCppObject;
        }

        /// <summary>
        /// Entry point when Java invokes destroyCppObject. It finds the managed peer for
        /// native__this without taking ownership of that reference, then dispatches to the managed
        /// override.
        /// </summary>
        static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
        {
            StreamingConfiguration __this = Java.Lang.Object.GetObject<StreamingConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DestroyCppObject ();
        }

        /// <summary>
        /// Calls the Java method with virtual dispatch, so the most-derived Java implementation
        /// runs.
        /// </summary>
        [Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("destroyCppObject.()V", this, null);
        }

        /// <summary>
        /// Sends the id as p0 and wraps the Java result as a managed peer.
        /// </summary>
        [Register ("getStreamingPublisherConfiguration", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StreamingPublisherConfiguration;", "")]
        unsafe StreamingPublisherConfiguration GetStreamingPublisherConfigurationNative (string p0)
        {
            // Creates a Java string local reference, which the finally block deletes whether the
            // call returns or throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getStreamingPublisherConfiguration.(Ljava/lang/String;)Lcom/jalvolio/streaming/StreamingPublisherConfiguration;", this, __args);
                // TransferLocalRef hands the returned local reference to the new peer, so it is
                // not deleted here.
                return global::Java.Lang.Object.GetObject<StreamingPublisherConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Managed peer for the nested Java Builder class. Each public setter forwards one value
        /// and returns this, so calls can be chained. The builder object returned by the Java
        /// method is dropped in favour of this same instance. Build() comes last to obtain the
        /// configuration.
        /// </summary>
        [Register ("com/jalvolio/streaming/StreamingConfiguration$Builder", DoNotGenerateAcw = true)]
        public sealed class StreamingConfigurationBuilder : CppJavaBinder, IStreamingConfigurationBuilder
        {
            /// <summary>
            /// Separate cache for the nested Java class; it hides the outer _members inside this
            /// type.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/streaming/StreamingConfiguration$Builder", typeof (StreamingConfigurationBuilder));
            /// <summary>
            /// Delegate cache for this type's own destroyCppObject callback.
            /// </summary>
            static Delegate cb_destroyCppObject;

            /// <summary>
            /// Asks the Java builder to produce the configuration. Calling it again makes another
            /// Java build call on the same builder.
            /// </summary>
            public StreamingConfiguration Build ()
            {
                return BuildNative ();
            }

            /// <summary>
            /// A List&lt;string&gt; does not convert to string[], so overload resolution picks
            /// IncludedPublishersNative(IList&lt;string&gt;) and Java receives a java.util.List.
            /// </summary>
            public IStreamingConfigurationBuilder IncludedPublishers(List<string> includedPublishersList)
            {
                IncludedPublishersNative (includedPublishersList);
                return this;
            }

            /// <summary>
            /// Copies the array into a new List, so Java receives a list rather than a Java array.
            /// For example, IncludedPublishers("a", "b") sends a two-element list. A null array
            /// makes the List constructor throw ArgumentNullException before any Java call.
            /// </summary>
            public IStreamingConfigurationBuilder IncludedPublishers(params string[] includedPublishers)
            {
                var list = new List<string> (includedPublishers);
                IncludedPublishersNative (list);
                return this;
            }

            public IStreamingConfigurationBuilder PauseOnBuffering(bool pauseOnBuffering)
            {
                PauseOnBufferingNative (pauseOnBuffering);
                return this;
            }

            /// <summary>
            /// The value is passed to Java unchanged; managed code does no range check.
            /// </summary>
            public IStreamingConfigurationBuilder PauseOnBufferingInterval(long pauseOnBufferingInterval)
            {
                PauseOnBufferingIntervalNative (pauseOnBufferingInterval);
                return this;
            }

            /// <summary>
            /// Passed through as a Java long with no managed check.
            /// </summary>
            public IStreamingConfigurationBuilder KeepAliveInterval(long keepAliveInterval)
            {
                KeepAliveIntervalNative (keepAliveInterval);
                return this;
            }

            public IStreamingConfigurationBuilder KeepAliveMeasurement(bool keepAliveMeasurement)
            {
                KeepAliveMeasurementNative (keepAliveMeasurement);
                return this;
            }

            /// <summary>
            /// Turns each HeartbeatInterval into a Java map with keys playingTime and interval,
            /// holding java.lang.Long values. The maps are collected in a Java list in input order
            /// and sent in one call. For example, one interval with PlayingTime 60 and Interval 10
            /// becomes [{playingTime=60, interval=10}]. An empty list sends an empty Java list. A
            /// null list throws in the foreach before any Java call.
            /// </summary>
            public IStreamingConfigurationBuilder HeartbeatIntervals(List<HeartbeatInterval> heartbeatIntervals)
            {                
                // Built as a Java-backed list of Java-backed maps, so the whole structure can be
                // passed as a java.util.List of java.util.Map.
                IList<IDictionary<string, Long>> heartbeatIntervalsMap = new global::Android.Runtime.JavaList<IDictionary<string, Long>> ();

                foreach (var interval in heartbeatIntervals)
                {
                    var map = new global::Android.Runtime.JavaDictionary<string, Long> ();

                    // The key names are fixed strings, and renaming them changes the map the Java
                    // side receives.
                    map.Add("playingTime", Long.ValueOf(interval.PlayingTime));
                    map.Add("interval", Long.ValueOf(interval.Interval));

                    heartbeatIntervalsMap.Add (map);
                }
                    
                HeartbeatIntervalsNative (heartbeatIntervalsMap);

                return this;
            }

            /// <summary>
            /// Copies the read-only labels into an IDictionary, the type LabelsNative needs to
            /// build a java.util.Map.
            /// </summary>
            public IStreamingConfigurationBuilder Labels(IReadOnlyDictionary<string, string> labels)
            {
                IDictionary<string, string> attributesMap = labels.ToDictionary ();

                LabelsNative (attributesMap);

                return this;
            }

            public IStreamingConfigurationBuilder HeartbeatMeasurement(bool heartbeatMeasurement)
            {
                HeartbeatMeasurementNative (heartbeatMeasurement);
                return this;
            }

            /// <summary>
            /// Forwarded unchanged as a Java long.
            /// </summary>
            public IStreamingConfigurationBuilder PlaybackIntervalMergeTolerance(long playbackIntervalMergeTolerance)
            {
                PlaybackIntervalMergeToleranceNative (playbackIntervalMergeTolerance);
                return this;
            }

            public IStreamingConfigurationBuilder CustomStartMinimumPlayback(long customStartMinimumPlayback)
            {
                CustomStartMinimumPlaybackNative (customStartMinimumPlayback);
                return this;
            }

            public IStreamingConfigurationBuilder AutoResumeStateOnAssetChange(bool autoResumeStateOnAssetChange)
            {
                AutoResumeStateOnAssetChangeNative (autoResumeStateOnAssetChange);
                return this;
            }

            /// <summary>
            /// Raw JNI handle of the nested Java class, the same value ThresholdClass returns.
            /// </summary>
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
            /// Wraps an existing Java builder handle under the given ownership rule.
            /// </summary>
            protected StreamingConfigurationBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (
                javaReference, transfer)
            {
            }

            /// <summary>
            /// Parameterless Java constructor. It is internal, so managed callers obtain builders
            /// through StreamingConfiguration.Builder().
            /// </summary>
            [Register (".ctor", "()V", "")]
            internal unsafe StreamingConfigurationBuilder ()
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                // Follows the same allocate, bind, then construct order as the configuration's
                // constructor, without arguments.
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            }

            /// <summary>
            /// Each setter of this form puts its one argument in a single JniArgumentValue, calls
            /// the Java setter non-virtually, and wraps the Java builder it returns. The public
            /// methods above ignore that return value.
            /// </summary>
            [Register ("autoResumeStateOnAssetChange", "(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder AutoResumeStateOnAssetChangeNative (bool p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("autoResumeStateOnAssetChange.(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Non-virtual call to Java build. The returned configuration's local reference is
            /// owned by the new peer.
            /// </summary>
            [Register ("build", "()Lcom/jalvolio/streaming/StreamingConfiguration;", "")]
            unsafe StreamingConfiguration BuildNative ()
            {
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("build.()Lcom/jalvolio/streaming/StreamingConfiguration;", this, null);
                return global::Java.Lang.Object.GetObject<StreamingConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("customStartMinimumPlayback", "(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder CustomStartMinimumPlaybackNative (long p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("customStartMinimumPlayback.(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Lazily creates and caches the callback delegate, as in the outer class.
            /// </summary>
            static Delegate GetDestroyCppObjectHandler ()
            {
                if (cb_destroyCppObject == null)
                    cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyCppObject);
                return cb_destroyCppObject;
            }

            /// <summary>
            /// Callback from Java that resolves the builder peer without taking ownership of
            /// native__this, then runs the managed override.
            /// </summary>
            static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
            {
                StreamingConfigurationBuilder __this = global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.DestroyCppObject ();
            }

            [Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
            protected override unsafe void DestroyCppObject ()
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("destroyCppObject.()V", this, null);
            }

            /// <summary>
            /// Converts the list into a java.util.List local reference, which is deleted in
            /// finally. p0 is kept alive until the call ends.
            /// </summary>
            [Register ("heartbeatIntervals", "(Ljava/util/List;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder HeartbeatIntervalsNative (IList<IDictionary<string, Long>> p0)
            {
                IntPtr native_p0 = global::Android.Runtime.JavaList<IDictionary<string, Long>>.ToLocalJniHandle (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("heartbeatIntervals.(Ljava/util/List;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                    GC.KeepAlive (p0);
                }
            }

            [Register ("heartbeatMeasurement", "(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder HeartbeatMeasurementNative (bool p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("heartbeatMeasurement.(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// The strings are copied into a new Java String array for this call.
            /// </summary>
            [Register ("includedPublishers", "([Ljava/lang/String;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder IncludedPublishersNative (params string[] p0)
            {
                IntPtr native_p0 = JNIEnv.NewArray (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("includedPublishers.([Ljava/lang/String;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // After the call, the Java array's contents are copied back into p0 and the
                    // array reference is freed. When p0 is null, neither step runs.
                    if (p0 != null) {
                        JNIEnv.CopyArray (native_p0, p0);
                        JNIEnv.DeleteLocalRef (native_p0);
                    }
                    GC.KeepAlive (p0);
                }
            }

            /// <summary>
            /// Both public IncludedPublishers methods reach this overload. It converts the list
            /// into a java.util.List local reference that is freed after the call.
            /// </summary>
            [Register ("includedPublishers", "(Ljava/util/List;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder IncludedPublishersNative (IList<string> p0)
            {
                IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("includedPublishers.(Ljava/util/List;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                    GC.KeepAlive (p0);
                }
            }

            [Register ("keepAliveInterval", "(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder KeepAliveIntervalNative (long p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("keepAliveInterval.(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("keepAliveMeasurement", "(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder KeepAliveMeasurementNative (bool p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("keepAliveMeasurement.(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Converts the dictionary into a java.util.Map local reference, which is freed in
            /// finally with p0 kept alive until then.
            /// </summary>
            [Register ("labels", "(Ljava/util/Map;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder LabelsNative (IDictionary<string, string> p0)
            {
                IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("labels.(Ljava/util/Map;)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                    return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                    GC.KeepAlive (p0);
                }
            }

            [Register ("pauseOnBuffering", "(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder PauseOnBufferingNative (bool p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("pauseOnBuffering.(Z)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("pauseOnBufferingInterval", "(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder PauseOnBufferingIntervalNative (long p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("pauseOnBufferingInterval.(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// The tolerance is passed unchanged as a Java long.
            /// </summary>
            [Register ("playbackIntervalMergeTolerance", "(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", "")]
            unsafe StreamingConfigurationBuilder PlaybackIntervalMergeToleranceNative (long p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("playbackIntervalMergeTolerance.(J)Lcom/jalvolio/streaming/StreamingConfiguration$Builder;", this, __args);
                return global::Java.Lang.Object.GetObject<StreamingConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
