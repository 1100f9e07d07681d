/*
 * Wraps a Java content-metadata class and its nested builder so managed code can use them through
 * JNI and the Xamarin.Android binding runtime. A caller gets a builder from
 * ContentMetadata.Builder(), which creates a new Java builder object. Each fluent setter converts
 * its argument to a JNI value: strings become Java strings, enums become their int value, the
 * dictionary becomes a Java map, and the stack object passes its handle. The setter then invokes
 * the matching Java builder method, releases any temporary local reference, and returns the same
 * managed builder. Build() asks the Java builder for its product and wraps the returned Java
 * object as a ContentMetadata peer. Both classes cache their JNI class and method lookups in a
 * static JniPeerMembers, and both expose destroyCppObject two ways: as a managed override that
 * calls into Java, and as a registered callback that Java can invoke on the managed peer.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using JalvoLio.Utils.Cpp;

namespace JalvoLio.Streaming
{
    /// <summary>
    /// The Register attribute ties this managed type to the named Java class. DoNotGenerateAcw
    /// means no Android callable wrapper is generated from this C# type, so the Java class must
    /// already exist on the Java side.
    /// </summary>
    [Register("com/jalvolio/streaming/ContentMetadata", DoNotGenerateAcw = true)]
    public sealed class ContentMetadata : StreamingAssetMetadata, IContentMetadata
    {
        /// <summary>
        /// Per-type cache of the Java class reference and of the method IDs looked up by the "__id"
        /// strings below. Every JNI call made by ContentMetadata goes through it. The nested
        /// builder keeps its own separate instance for its own Java class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvolio/streaming/ContentMetadata", typeof(ContentMetadata));

        /// <summary>
        /// Delegate for the Java-to-managed destroyCppObject callback. GetDestroyCppObjectHandler
        /// creates it on first request, then returns the cached one, and the static field keeps it
        /// referenced for the life of the type.
        /// </summary>
        static Delegate cb_destroyCppObject;

        /// <summary>
        /// Raw JNI handle of the bound Java class, read from the cached peer type. It is internal,
        /// so only code in this assembly can reach it.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returning this type's own member cache makes the base class's JNI plumbing resolve
        /// methods against this Java class rather than the base class's.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports the same Java class handle as class_ref. The base binding machinery reads it
        /// together with ThresholdType below.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Reports the managed type recorded in the peer members, which is ContentMetadata itself,
        /// as passed to the XAPeerMembers constructor above.
        /// </summary>
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Activation constructor that wraps an existing Java object by handle; transfer says
        /// whether the wrapper takes over that reference. The runtime's GetObject calls, such as
        /// the one in the builder's BuildNative, can produce instances through a constructor of
        /// this shape.
        /// </summary>
        protected ContentMetadata(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java ContentMetadata through its Java constructor taking one long, per the
        /// "(J)V" signature. Because the class is sealed, this protected constructor is reachable
        /// only from inside ContentMetadata itself.
        /// </summary>
        [Register(".ctor", "(J)V", "")]
        protected unsafe ContentMetadata(long p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Constructor IDs are looked up by signature alone, without the "name." prefix that
            // the method IDs below carry.
            const string __id = "(J)V";

            // The base constructor ran with IntPtr.Zero, so a non-zero handle here means a Java
            // object is already attached to this wrapper; in that case no second Java object is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            // A single JNI argument slot on the stack, holding p0 as a Java long; the slot count
            // and order must match the "(J)V" signature.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            // Construction takes three steps. StartCreateInstance yields a local reference to the
            // new Java object, SetHandle binds that reference to this wrapper, and
            // FinishCreateInstance completes any remaining construction with the same arguments.
            // The order matters because the finish step works through this wrapper's handle, which
            // must already be set.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            // TransferLocalRef makes this wrapper the owner of the local reference from the start
            // step, so it is responsible for releasing it.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
        }

        /// <summary>
        /// Entry point for building metadata. It returns a new managed builder, which creates its
        /// own Java builder object at once, so builders from separate calls share no state.
        /// </summary>
        public static IContentMetadataBuilder Builder() => new ContentMetadataBuilder();

        /// <summary>
        /// Connector named in the Register attribute of DestroyCppObject below; the binding runtime
        /// calls it by that name to get the delegate it registers as the native implementation for
        /// Java's destroyCppObject.
        /// </summary>
        static Delegate GetDestroyCppObjectHandler()
        {
            // JNINativeWrapper.CreateDelegate wraps n_DestroyCppObject so that a managed exception
            // raised during a Java-initiated call is handled by the runtime instead of unwinding
            // through native frames.
            if (cb_destroyCppObject == null)
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_DestroyCppObject);
            return cb_destroyCppObject;
        }

        /// <summary>
        /// Native entry point when Java invokes destroyCppObject on a managed peer: jnienv is the
        /// JNI environment and native__this the Java object the call was made on.
        /// </summary>
        static void n_DestroyCppObject(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the reference arrives as a call argument owned by the JNI
            // frame; the wrapper looked up here must not delete it.
            var __this = global::Java.Lang.Object.GetObject<ContentMetadata>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Goes through the virtual managed method, so the override below decides what happens.
            __this.DestroyCppObject();
        }

        /// <summary>
        /// The third Register argument names GetDestroyCppObjectHandler as the connector, which is
        /// how Java calls get routed into n_DestroyCppObject.
        /// </summary>
        [Register("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject()
        {
            const string __id = "destroyCppObject.()V";
            // Calls the no-argument Java method virtually, so the Java object's actual class picks
            // the implementation. The builder setters below use nonvirtual calls instead.
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        /// <summary>
        /// Binds the nested Java class ContentMetadata$Builder, again without a generated callable
        /// wrapper. It derives from CppJavaBinder rather than from StreamingAssetMetadata, so it is
        /// not itself metadata.
        /// </summary>
        [global::Android.Runtime.Register("com/jalvolio/streaming/ContentMetadata$Builder", DoNotGenerateAcw = true)]
        public sealed class ContentMetadataBuilder :
            CppJavaBinder,
            IContentMetadataBuilder
        {
            /// <summary>
            /// The builder's own member cache; it shadows the outer class's _members, so inside
            /// this class every method ID resolves against the Builder Java class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvolio/streaming/ContentMetadata$Builder", typeof(ContentMetadata.ContentMetadataBuilder));

            /// <summary>
            /// JNI handle of the Builder Java class, taken from this class's cache rather than the
            /// outer one's.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Makes the base plumbing use the Builder class's members for every lookup made
            /// through this instance.
            /// </summary>
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Builder counterpart of the outer ThresholdClass, pointing at the nested Java class.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Managed type recorded for the builder, as given to its XAPeerMembers constructor.
            /// </summary>
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Private activation constructor; the GetObject calls in the setters and in
            /// BuildNative can use it to wrap Java builder references returned from Java.
            /// </summary>
            ContentMetadataBuilder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Public parameterless constructor that creates a Java builder through its no-argument
            /// Java constructor; ContentMetadata.Builder() is the caller shown here.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe ContentMetadataBuilder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Constructor lookup by signature alone, as in the outer class.
                const string __id = "()V";

                // Same guard as the ContentMetadata constructor: if a Java object is already
                // attached, none is created.
                if (Handle != IntPtr.Zero)
                    return;

                // With no Java arguments, null stands in for the argument array in both the start
                // and the finish step.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
                // The wrapper takes ownership of the local reference to the new Java builder.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, null);
            }

            /// <summary>
            /// Calls the Java build() method on this builder and wraps the object it returns.
            /// </summary>
            [global::Android.Runtime.Register("build", "()Lcom/jalvolio/streaming/ContentMetadata;", "")]
            unsafe ContentMetadata BuildNative()
            {
                const string __id = "build.()Lcom/jalvolio/streaming/ContentMetadata;";
                // Nonvirtual call: the implementation defined on the bound Builder class runs even
                // if the Java object's class overrides build().
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // TransferLocalRef lets the ContentMetadata wrapper take over the local reference
                // returned by the call, so none is left behind.
                return global::Java.Lang.Object.GetObject<ContentMetadata>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Unlike the setters, this returns the wrapped Java result, a different object from
            /// the builder. The managed code imposes no order on setter calls; any combination may
            /// precede Build.
            /// </summary>
            public ContentMetadata Build()
            {
                return BuildNative();
            }

            /// <summary>
            /// The first of the setter pairs. Each private Native method performs one JNI call;
            /// each public method forwards to it. The C# bool travels as a Java boolean, per the
            /// "(Z)" in the signature.
            /// </summary>
            [global::Android.Runtime.Register("carryTvAdvertisementLoad", "(Z)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder CarryTvAdvertisementLoadNative(bool p0)
            {
                const string __id = "carryTvAdvertisementLoad.(Z)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                // Nonvirtual call with one argument; the returned Java builder is wrapped here,
                // and the public caller discards it.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Returns this, not the wrapper from the Java call, so chained calls keep using this
            /// managed instance and its handle.
            /// </summary>
            public IContentMetadataBuilder CarryTvAdvertisementLoad(bool carriesTvAdvertisementLoad)
            {
                CarryTvAdvertisementLoadNative(carriesTvAdvertisementLoad);
                return this;
            }

            /// <summary>
            /// Passes the flag as a Java boolean to the Builder's classifyAsAudioStream method.
            /// </summary>
            [global::Android.Runtime.Register("classifyAsAudioStream", "(Z)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder ClassifyAsAudioStreamNative(bool p0)
            {
                const string __id = "classifyAsAudioStream.(Z)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards the flag and returns this builder for chaining.
            /// </summary>
            public IContentMetadataBuilder ClassifyAsAudioStream(bool classifiedAsAudioStream)
            {
                ClassifyAsAudioStreamNative(classifiedAsAudioStream);
                return this;
            }

            /// <summary>
            /// Same one-boolean pattern, calling the Java classifyAsCompleteEpisode method.
            /// </summary>
            [global::Android.Runtime.Register("classifyAsCompleteEpisode", "(Z)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder ClassifyAsCompleteEpisodeNative(bool p0)
            {
                const string __id = "classifyAsCompleteEpisode.(Z)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards the flag and returns this builder.
            /// </summary>
            public IContentMetadataBuilder ClassifyAsCompleteEpisode(bool classifiedAsCompleteEpisode)
            {
                ClassifyAsCompleteEpisodeNative(classifiedAsCompleteEpisode);
                return this;
            }

            /// <summary>
            /// First string setter. The string is converted to a Java string before the call; the
            /// returned builder is wrapped and ignored.
            /// </summary>
            [global::Android.Runtime.Register("clipUrl", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder ClipUrlNative(string p0)
            {
                const string __id = "clipUrl.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                // JNIEnv.NewString creates a Java string as a local reference that this method
                // owns and must delete.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deleted in finally, so the local reference is released whether the call
                    // returns or throws; repeated setter calls therefore don't accumulate local
                    // references.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the URL string unchanged; no validation or trimming happens on the managed
            /// side.
            /// </summary>
            public IContentMetadataBuilder ClipUrl(string clipUrl)
            {
                ClipUrlNative(clipUrl);
                return this;
            }

            /// <summary>
            /// Passes a string-to-string dictionary to Java as a java.util.Map, per the
            /// "(Ljava/util/Map;)" signature.
            /// </summary>
            [global::Android.Runtime.Register("customLabels", "(Ljava/util/Map;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder CustomLabelsNative(IDictionary<string, string> p0)
            {
                const string __id = "customLabels.(Ljava/util/Map;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                // ToLocalJniHandle produces a local reference to a Java map holding the
                // dictionary's entries; this method owns it and deletes it below.
                IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // The local map reference is released first. GC.KeepAlive then keeps p0
                    // reachable until after the call, so if p0 is itself backed by a Java object
                    // it cannot be finalized while its handle is still in use.
                    JNIEnv.DeleteLocalRef(native_p0);
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Takes a concrete Dictionary, which converts implicitly to the IDictionary parameter;
            /// the whole dictionary goes to Java as one map per call.
            /// </summary>
            public IContentMetadataBuilder CustomLabels(Dictionary<string, string> newCustomLabels)
            {
                CustomLabelsNative(newCustomLabels);
                return this;
            }

            /// <summary>
            /// Sends three Java ints; slots 0, 1 and 2 receive p0, p1 and p2 in that order,
            /// matching the "(III)" signature.
            /// </summary>
            [global::Android.Runtime.Register("dateOfDigitalAiring", "(III)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DateOfDigitalAiringNative(int p0, int p1, int p2)
            {
                const string __id = "dateOfDigitalAiring.(III)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards year, month and day in that order. Nothing checks ranges here, so a month
            /// of 13 or a day of 0 reaches Java unchanged.
            /// </summary>
            public IContentMetadataBuilder DateOfDigitalAiring(int year, int month, int day)
            {
                DateOfDigitalAiringNative(year, month, day);
                return this;
            }

            /// <summary>
            /// Same three-int layout as dateOfDigitalAiring, calling the Java dateOfProduction
            /// method.
            /// </summary>
            [global::Android.Runtime.Register("dateOfProduction", "(III)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DateOfProductionNative(int p0, int p1, int p2)
            {
                const string __id = "dateOfProduction.(III)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards year, month, day in order, without range checks, and returns this builder.
            /// </summary>
            public IContentMetadataBuilder DateOfProduction(int year, int month, int day)
            {
                DateOfProductionNative(year, month, day);
                return this;
            }

            /// <summary>
            /// Three-int date call to the Java dateOfTvAiring method.
            /// </summary>
            [global::Android.Runtime.Register("dateOfTvAiring", "(III)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DateOfTvAiringNative(int p0, int p1, int p2)
            {
                const string __id = "dateOfTvAiring.(III)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Same argument order as the other date setters: year into slot 0, month into slot 1,
            /// day into slot 2.
            /// </summary>
            public IContentMetadataBuilder DateOfTvAiring(int year, int month, int day)
            {
                DateOfTvAiringNative(year, month, day);
                return this;
            }

            /// <summary>
            /// First enum setter. The Java method takes a plain int, per "(I)", and never sees the
            /// managed enum type.
            /// </summary>
            [global::Android.Runtime.Register("deliveryAdvertisementCapability", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DeliveryAdvertisementCapabilityNative(int p0)
            {
                const string __id = "deliveryAdvertisementCapability.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            public IContentMetadataBuilder DeliveryAdvertisementCapability(StreamingContentDeliveryAdvertisementCapability contentDeliveryAdvertisementCapability)
            {
                // The cast sends the enum's underlying integer. A value outside the enum's named
                // members is cast and sent the same way, since nothing checks it here.
                DeliveryAdvertisementCapabilityNative((int)contentDeliveryAdvertisementCapability);
                return this;
            }

            /// <summary>
            /// One-int call to the Java deliveryComposition method.
            /// </summary>
            [global::Android.Runtime.Register("deliveryComposition", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DeliveryCompositionNative(int p0)
            {
                const string __id = "deliveryComposition.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends StreamingContentDeliveryComposition as its integer value.
            /// </summary>
            public IContentMetadataBuilder DeliveryComposition(StreamingContentDeliveryComposition contentDeliveryComposition)
            {
                DeliveryCompositionNative((int)contentDeliveryComposition);
                return this;
            }

            /// <summary>
            /// One-int call to the Java deliveryMode method.
            /// </summary>
            [global::Android.Runtime.Register("deliveryMode", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DeliveryModeNative(int p0)
            {
                const string __id = "deliveryMode.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends StreamingContentDeliveryMode as its integer value and returns this builder.
            /// </summary>
            public IContentMetadataBuilder DeliveryMode(StreamingContentDeliveryMode contentDeliveryMode)
            {
                DeliveryModeNative((int)contentDeliveryMode);
                return this;
            }

            /// <summary>
            /// One-int call to the Java deliverySubscriptionType method.
            /// </summary>
            [global::Android.Runtime.Register("deliverySubscriptionType", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DeliverySubscriptionTypeNative(int p0)
            {
                const string __id = "deliverySubscriptionType.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends StreamingContentDeliverySubscriptionType as its integer value.
            /// </summary>
            public IContentMetadataBuilder DeliverySubscriptionType(StreamingContentDeliverySubscriptionType contentDeliverySubscriptionType)
            {
                DeliverySubscriptionTypeNative((int)contentDeliverySubscriptionType);
                return this;
            }

            /// <summary>
            /// The builder's own callback delegate, separate from the outer class's
            /// cb_destroyCppObject and filled in the same lazy way.
            /// </summary>
            static Delegate cb_destroyCppObject;

            /// <summary>
            /// Registered with GetDestroyCppObjectHandler as its connector; the managed side calls
            /// the Java method virtually with no arguments.
            /// </summary>
            [global::Android.Runtime.Register("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
            protected override unsafe void DestroyCppObject()
            {
                const string __id = "destroyCppObject.()V";
                // Virtual call, so the Java builder object's actual class chooses the
                // implementation.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
            }

            /// <summary>
            /// Connector the runtime looks up by name from the Register attribute above; creates
            /// the wrapped delegate on first use, then returns the cached one.
            /// </summary>
            static Delegate GetDestroyCppObjectHandler()
            {
                if (cb_destroyCppObject == null)
                    cb_destroyCppObject = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_DestroyCppObject);
                return cb_destroyCppObject;
            }

            /// <summary>
            /// Java-to-managed entry for destroyCppObject on a builder; it finds the managed
            /// builder wrapper for native__this and forwards the call.
            /// </summary>
            static void n_DestroyCppObject(IntPtr jnienv, IntPtr native__this)
            {
                // DoNotTransfer because the reference belongs to the JNI call frame and must not
                // be deleted by the wrapper.
                var __this = global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.DestroyCppObject();
            }

            /// <summary>
            /// String setter whose parameter is named dict; the string goes to the Java
            /// dictionaryClassificationC3 method.
            /// </summary>
            [global::Android.Runtime.Register("dictionaryClassificationC3", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DictionaryClassificationC3Native(string dict)
            {
                const string __id = "dictionaryClassificationC3.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                // Local Java string for the argument, deleted in the finally block below.
                IntPtr native_dict = JNIEnv.NewString(dict);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_dict);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_dict);
                }
            }

            /// <summary>
            /// Forwards the string unchanged and returns this builder.
            /// </summary>
            public IContentMetadataBuilder DictionaryClassificationC3(string dictionaryClassificationC3)
            {
                DictionaryClassificationC3Native(dictionaryClassificationC3);
                return this;
            }

            /// <summary>
            /// Same string pattern for the Java dictionaryClassificationC4 method.
            /// </summary>
            [global::Android.Runtime.Register("dictionaryClassificationC4", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DictionaryClassificationC4Native(string dict)
            {
                const string __id = "dictionaryClassificationC4.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_dict = JNIEnv.NewString(dict);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_dict);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_dict);
                }
            }

            /// <summary>
            /// Forwards the string and returns this builder.
            /// </summary>
            public IContentMetadataBuilder DictionaryClassificationC4(string dictionaryClassificationC4)
            {
                DictionaryClassificationC4Native(dictionaryClassificationC4);
                return this;
            }

            /// <summary>
            /// Same string pattern for the Java dictionaryClassificationC6 method.
            /// </summary>
            [global::Android.Runtime.Register("dictionaryClassificationC6", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DictionaryClassificationC6Native(string dict)
            {
                const string __id = "dictionaryClassificationC6.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_dict = JNIEnv.NewString(dict);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_dict);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_dict);
                }
            }

            /// <summary>
            /// Forwards the string and returns this builder.
            /// </summary>
            public IContentMetadataBuilder DictionaryClassificationC6(string dictionaryClassificationC6)
            {
                DictionaryClassificationC6Native(dictionaryClassificationC6);
                return this;
            }

            /// <summary>
            /// One-int call to the Java distributionModel method.
            /// </summary>
            [global::Android.Runtime.Register("distributionModel", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder DistributionModelNative(int p0)
            {
                const string __id = "distributionModel.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            public IContentMetadataBuilder DistributionModel(StreamingContentDistributionModel contentDistributionModel)
            {
                // Sends StreamingContentDistributionModel as its integer value.
                DistributionModelNative((int)contentDistributionModel);
                return this;
            }

            /// <summary>
            /// String setter for the Java episodeId method; its local string reference is released
            /// in finally.
            /// </summary>
            [global::Android.Runtime.Register("episodeId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder EpisodeIdNative(string p0)
            {
                const string __id = "episodeId.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the ID unchanged.
            /// </summary>
            public IContentMetadataBuilder EpisodeId(string episodeId)
            {
                EpisodeIdNative(episodeId);
                return this;
            }

            /// <summary>
            /// The episode number travels as a Java string, not an int, per the
            /// "(Ljava/lang/String;)" signature.
            /// </summary>
            [global::Android.Runtime.Register("episodeNumber", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder EpisodeNumberNative(string p0)
            {
                const string __id = "episodeNumber.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Takes the number as a string, so formats such as leading zeros reach Java as given.
            /// </summary>
            public IContentMetadataBuilder EpisodeNumber(string episodeNumber)
            {
                EpisodeNumberNative(episodeNumber);
                return this;
            }

            /// <summary>
            /// The season number is also passed as a Java string.
            /// </summary>
            [global::Android.Runtime.Register("episodeSeasonNumber", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder EpisodeSeasonNumberNative(string p0)
            {
                const string __id = "episodeSeasonNumber.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the season number string unchanged.
            /// </summary>
            public IContentMetadataBuilder EpisodeSeasonNumber(string episodeSeasonNumber)
            {
                EpisodeSeasonNumberNative(episodeSeasonNumber);
                return this;
            }

            /// <summary>
            /// String setter for the Java episodeTitle method.
            /// </summary>
            [global::Android.Runtime.Register("episodeTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder EpisodeTitleNative(string p0)
            {
                const string __id = "episodeTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the title and returns this builder.
            /// </summary>
            public IContentMetadataBuilder EpisodeTitle(string episodeTitle)
            {
                EpisodeTitleNative(episodeTitle);
                return this;
            }

            /// <summary>
            /// Passes the fee as a single Java int; no unit conversion happens here.
            /// </summary>
            [global::Android.Runtime.Register("fee", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder FeeNative(int p0)
            {
                const string __id = "fee.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards the int unchanged and returns this builder.
            /// </summary>
            public IContentMetadataBuilder Fee(int fee)
            {
                FeeNative(fee);
                return this;
            }

            /// <summary>
            /// One-int call to the Java feedType method.
            /// </summary>
            [global::Android.Runtime.Register("feedType", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder FeedTypeNative(int p0)
            {
                const string __id = "feedType.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends StreamingContentFeedType as its integer value.
            /// </summary>
            public IContentMetadataBuilder FeedType(StreamingContentFeedType feedType)
            {
                FeedTypeNative((int)feedType);
                return this;
            }

            /// <summary>
            /// String setter for the Java genreId method.
            /// </summary>
            [global::Android.Runtime.Register("genreId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder GenreIdNative(string p0)
            {
                const string __id = "genreId.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the ID string unchanged.
            /// </summary>
            public IContentMetadataBuilder GenreId(string genreId)
            {
                GenreIdNative(genreId);
                return this;
            }

            /// <summary>
            /// String setter for the Java genreName method.
            /// </summary>
            [global::Android.Runtime.Register("genreName", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder GenreNameNative(string p0)
            {
                const string __id = "genreName.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the name and returns this builder.
            /// </summary>
            public IContentMetadataBuilder GenreName(string genreName)
            {
                GenreNameNative(genreName);
                return this;
            }

            /// <summary>
            /// Passes a 64-bit value as a Java long, per "(J)"; a C# long maps to it directly, with
            /// no narrowing.
            /// </summary>
            [global::Android.Runtime.Register("length", "(J)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder LengthNative(long p0)
            {
                const string __id = "length.(J)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards the length unchanged; this code applies no unit conversion or range check.
            /// </summary>
            public IContentMetadataBuilder Length(long length)
            {
                LengthNative(length);
                return this;
            }

            /// <summary>
            /// One-int call to the Java mediaFormat method.
            /// </summary>
            [global::Android.Runtime.Register("mediaFormat", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder MediaFormatNative(int p0)
            {
                const string __id = "mediaFormat.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends StreamingContentMediaFormat as its integer value.
            /// </summary>
            public IContentMetadataBuilder MediaFormat(StreamingContentMediaFormat contentMediaFormat)
            {
                MediaFormatNative((int)contentMediaFormat);
                return this;
            }

            /// <summary>
            /// One-int call to the Java mediaType method.
            /// </summary>
            [global::Android.Runtime.Register("mediaType", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder MediaTypeNative(int p0)
            {
                const string __id = "mediaType.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// The parameter type is StreamingContentType; its integer value is what the Java
            /// mediaType method receives.
            /// </summary>
            public IContentMetadataBuilder MediaType(StreamingContentType contentType)
            {
                MediaTypeNative((int)contentType);
                return this;
            }

            /// <summary>
            /// String setter for the Java networkAffiliate method.
            /// </summary>
            [global::Android.Runtime.Register("networkAffiliate", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder NetworkAffiliateNative(string p0)
            {
                const string __id = "networkAffiliate.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the string and returns this builder.
            /// </summary>
            public IContentMetadataBuilder NetworkAffiliate(string networkAffiliate)
            {
                NetworkAffiliateNative(networkAffiliate);
                return this;
            }

            /// <summary>
            /// String setter for the Java playlistTitle method.
            /// </summary>
            [global::Android.Runtime.Register("playlistTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder PlaylistTitleNative(string p0)
            {
                const string __id = "playlistTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the title unchanged.
            /// </summary>
            public IContentMetadataBuilder PlaylistTitle(string playlistTitle)
            {
                PlaylistTitleNative(playlistTitle);
                return this;
            }

            /// <summary>
            /// String setter for the Java programId method.
            /// </summary>
            [global::Android.Runtime.Register("programId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder ProgramIdNative(string p0)
            {
                const string __id = "programId.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the ID and returns this builder.
            /// </summary>
            public IContentMetadataBuilder ProgramId(string programId)
            {
                ProgramIdNative(programId);
                return this;
            }

            /// <summary>
            /// String setter for the Java programTitle method.
            /// </summary>
            [global::Android.Runtime.Register("programTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder ProgramTitleNative(string p0)
            {
                const string __id = "programTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the title unchanged.
            /// </summary>
            public IContentMetadataBuilder ProgramTitle(string programTitle)
            {
                ProgramTitleNative(programTitle);
                return this;
            }

            /// <summary>
            /// String setter for the Java publisherName method.
            /// </summary>
            [global::Android.Runtime.Register("publisherName", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder PublisherNameNative(string p0)
            {
                const string __id = "publisherName.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the name and returns this builder.
            /// </summary>
            public IContentMetadataBuilder PublisherName(string publisherName)
            {
                PublisherNameNative(publisherName);
                return this;
            }

            /// <summary>
            /// The only two-argument object setter: a publisher ID string and a
            /// StackedContentMetadata peer, passed in that order to the Java setStack method.
            /// </summary>
            [global::Android.Runtime.Register("setStack", "(Ljava/lang/String;Lcom/jalvolio/streaming/StackedContentMetadata;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder SetStackNative(string publisherId, StackedContentMetadata stack)
            {
                const string __id = "setStack.(Ljava/lang/String;Lcom/jalvolio/streaming/StackedContentMetadata;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                // Only the string needs a new local reference; the stack object already has its
                // own handle.
                IntPtr native_publisherId = JNIEnv.NewString(publisherId);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue(native_publisherId);
                    // A null stack is sent as IntPtr.Zero; otherwise the wrapper's existing handle
                    // is passed directly, so no new reference is created for it and none needs
                    // deleting.
                    __args[1] = new JniArgumentValue(stack == null ? IntPtr.Zero : stack.Handle);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Only the string's local reference is deleted. GC.KeepAlive keeps stack
                    // reachable until the call has finished, because only its raw handle was
                    // passed and its wrapper must not be finalized before then.
                    JNIEnv.DeleteLocalRef(native_publisherId);
                    GC.KeepAlive(stack);
                }
            }

            /// <summary>
            /// Forwards both arguments in order and returns this builder.
            /// </summary>
            public IContentMetadataBuilder SetStack(string publisherId, StackedContentMetadata stack)
            {
                SetStackNative(publisherId, stack);
                return this;
            }

            /// <summary>
            /// String setter for the Java stationCode method.
            /// </summary>
            [global::Android.Runtime.Register("stationCode", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder StationCodeNative(string p0)
            {
                const string __id = "stationCode.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the code unchanged.
            /// </summary>
            public IContentMetadataBuilder StationCode(string stationCode)
            {
                StationCodeNative(stationCode);
                return this;
            }

            /// <summary>
            /// String setter for the Java stationTitle method.
            /// </summary>
            [global::Android.Runtime.Register("stationTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder StationTitleNative(string p0)
            {
                const string __id = "stationTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the title and returns this builder.
            /// </summary>
            public IContentMetadataBuilder StationTitle(string stationTitle)
            {
                StationTitleNative(stationTitle);
                return this;
            }

            /// <summary>
            /// Two Java ints, per "(II)": slot 0 gets p0 and slot 1 gets p1.
            /// </summary>
            [global::Android.Runtime.Register("timeOfDigitalAiring", "(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder TimeOfDigitalAiringNative(int p0, int p1)
            {
                const string __id = "timeOfDigitalAiring.(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends hours then minutes. Nothing checks ranges, so 25 or 61 reaches Java unchanged.
            /// </summary>
            public IContentMetadataBuilder TimeOfDigitalAiring(int hours, int minutes)
            {
                TimeOfDigitalAiringNative(hours, minutes);
                return this;
            }

            /// <summary>
            /// Same two-int layout for the Java timeOfProduction method.
            /// </summary>
            [global::Android.Runtime.Register("timeOfProduction", "(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder TimeOfProductionNative(int p0, int p1)
            {
                const string __id = "timeOfProduction.(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends hours into slot 0 and minutes into slot 1.
            /// </summary>
            public IContentMetadataBuilder TimeOfProduction(int hours, int minutes)
            {
                TimeOfProductionNative(hours, minutes);
                return this;
            }

            /// <summary>
            /// Same two-int layout for the Java timeOfTvAiring method.
            /// </summary>
            [global::Android.Runtime.Register("timeOfTvAiring", "(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder TimeOfTvAiringNative(int p0, int p1)
            {
                const string __id = "timeOfTvAiring.(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Sends hours then minutes and returns this builder.
            /// </summary>
            public IContentMetadataBuilder TimeOfTvAiring(int hours, int minutes)
            {
                TimeOfTvAiringNative(hours, minutes);
                return this;
            }

            /// <summary>
            /// One-int call to the Java totalSegments method.
            /// </summary>
            [global::Android.Runtime.Register("totalSegments", "(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder TotalSegmentsNative(int p0)
            {
                const string __id = "totalSegments.(I)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Forwards the count unchanged; zero or negative values are not rejected here.
            /// </summary>
            public IContentMetadataBuilder TotalSegments(int totalSegments)
            {
                TotalSegmentsNative(totalSegments);
                return this;
            }

            /// <summary>
            /// String setter for the Java uniqueId method.
            /// </summary>
            [global::Android.Runtime.Register("uniqueId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder UniqueIdNative(string p0)
            {
                const string __id = "uniqueId.(Ljava/lang/String;)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                    return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Forwards the ID string unchanged and returns this builder.
            /// </summary>
            public IContentMetadataBuilder UniqueId(string contentUniqueId)
            {
                UniqueIdNative(contentUniqueId);
                return this;
            }

            /// <summary>
            /// Two Java ints: p0 in slot 0, p1 in slot 1.
            /// </summary>
            [global::Android.Runtime.Register("videoDimensions", "(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;", "")]
            unsafe ContentMetadata.ContentMetadataBuilder VideoDimensionsNative(int p0, int p1)
            {
                const string __id = "videoDimensions.(II)Lcom/jalvolio/streaming/ContentMetadata$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0);
                __args[1] = new JniArgumentValue(p1);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<ContentMetadata.ContentMetadataBuilder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Width goes into slot 0 and height into slot 1, so swapping the arguments swaps the
            /// dimensions Java receives.
            /// </summary>
            public IContentMetadataBuilder VideoDimensions(int width, int height)
            {
                VideoDimensionsNative(width, height);
                return this;
            }
        }
    }
}
