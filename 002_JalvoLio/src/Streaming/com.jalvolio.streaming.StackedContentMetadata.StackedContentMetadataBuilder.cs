/*
 * Wraps the Java class com/jalvolio/streaming/StackedContentMetadata$Builder so managed code can
 * fill in content metadata with chained calls. Each public setter converts its argument (an enum
 * to its int value, a string to a Java string, a dictionary to a Java Map) and passes it to a
 * private registered method. That method calls the matching Java method over JNI through the
 * shared _members table and one of the invoke helpers. No field here stores a value; the Java
 * object holds them all, so Build just asks Java for the finished StackedContentMetadata. The
 * public constructor creates the Java object, and DestroyCppObject forwards the release call to
 * the Java side.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using JalvoLio.Utils.Cpp;

namespace JalvoLio.Streaming
{
    public sealed partial class StackedContentMetadata
    {
        /// <summary>
        /// Our concrete implementation of the StackedContentMetadataBuilder, which follows a builder pattern.
        /// </summary>
        [Register("com/jalvolio/streaming/StackedContentMetadata$Builder", DoNotGenerateAcw = true)]
        public sealed class StackedContentMetadataBuilder : CppJavaBinder, IStackedContentMetadataBuilder
        {
            /// <summary>
            /// One table shared by every builder instance, keyed to the Java "$Builder" class;
            /// every JNI call below and the peer properties further down resolve their class and
            /// method IDs through it.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvolio/streaming/StackedContentMetadata$Builder", typeof(StackedContentMetadataBuilder));

            /// <summary>
            /// Holds the JNI callback delegate for destroyCppObject; it starts null and is filled
            /// on first request by GetDestroyCppObjectHandler, then reused.
            /// </summary>
            private static Delegate cb_destroyCppObject;

            /// <summary>
            /// Values set earlier live only in the Java builder, so the result depends entirely on
            /// what the Java build method makes of them.
            /// </summary>
            public StackedContentMetadata Build()
            {
                return BuildNative();
            }

            /// <summary>
            /// The dictionary is copied into a Java Map at the moment of this call, so changing it
            /// afterwards does not affect the builder.
            /// </summary>
            public IStackedContentMetadataBuilder CustomLabels(Dictionary<string, string> newCustomLabels)
            {
                // The wrapper returned by the native call is discarded; chaining continues on this
                // instance, and every setter in this class returns this in the same way.
                CustomLabelsNative(newCustomLabels);
                return this;
            }

            /// <summary>
            /// The three ints reach Java unchanged and in year, month, day order to match the
            /// "(III)" signature; this wrapper does no range checking.
            /// </summary>
            public IStackedContentMetadataBuilder DateOfDigitalAiring(int year, int month, int day)
            {
                DateOfDigitalAiringNative(year, month, day);
                return this;
            }

            public IStackedContentMetadataBuilder DateOfProduction(int year, int month, int day)
            {
                DateOfProductionNative(year, month, day);
                return this;
            }

            public IStackedContentMetadataBuilder DateOfTvAiring(int year, int month, int day)
            {
                DateOfTvAiringNative(year, month, day);
                return this;
            }

            /// <summary>
            /// Only the numeric value of the enum member is sent, so renumbering the enum changes
            /// what the Java side receives.
            /// </summary>
            public IStackedContentMetadataBuilder DeliveryAdvertisementCapability(StreamingContentDeliveryAdvertisementCapability contentDeliveryAdvertisementCapability)
            {
                DeliveryAdvertisementCapabilityNative((int)contentDeliveryAdvertisementCapability);
                return this;
            }

            public IStackedContentMetadataBuilder DeliveryComposition(StreamingContentDeliveryComposition contentDeliveryComposition)
            {
                DeliveryCompositionNative((int)contentDeliveryComposition);
                return this;
            }

            public IStackedContentMetadataBuilder DeliveryMode(StreamingContentDeliveryMode contentDeliveryMode)
            {
                DeliveryModeNative((int)contentDeliveryMode);
                return this;
            }

            public IStackedContentMetadataBuilder DeliverySubscriptionType(StreamingContentDeliverySubscriptionType contentDeliverySubscriptionType)
            {
                DeliverySubscriptionTypeNative((int)contentDeliverySubscriptionType);
                return this;
            }

            /// <summary>
            /// Like the other string setters, this goes through InvokeStringMethod, which creates
            /// one Java string for the call and releases it afterwards.
            /// </summary>
            public IStackedContentMetadataBuilder DictionaryClassificationC3(string dictionaryClassificationC3)
            {
                DictionaryClassificationC3Native(dictionaryClassificationC3);
                return this;
            }

            public IStackedContentMetadataBuilder DictionaryClassificationC4(string dictionaryClassificationC4)
            {
                DictionaryClassificationC4Native(dictionaryClassificationC4);
                return this;
            }

            public IStackedContentMetadataBuilder DictionaryClassificationC6(string dictionaryClassificationC6)
            {
                DictionaryClassificationC6Native(dictionaryClassificationC6);
                return this;
            }

            public IStackedContentMetadataBuilder DistributionModel(StreamingContentDistributionModel contentDistributionModel)
            {
                DistributionModelNative((int)contentDistributionModel);
                return this;
            }

            public IStackedContentMetadataBuilder EpisodeId(string episodeId)
            {
                EpisodeIdNative(episodeId);
                return this;
            }

            public IStackedContentMetadataBuilder EpisodeNumber(string episodeNumber)
            {
                EpisodeNumberNative(episodeNumber);
                return this;
            }

            public IStackedContentMetadataBuilder EpisodeSeasonNumber(string episodeSeasonNumber)
            {
                EpisodeSeasonNumberNative(episodeSeasonNumber);
                return this;
            }

            public IStackedContentMetadataBuilder EpisodeTitle(string episodeTitle)
            {
                EpisodeTitleNative(episodeTitle);
                return this;
            }

            /// <summary>
            /// Sent as a single int through the "(I)" signature, with no conversion or checking.
            /// </summary>
            public IStackedContentMetadataBuilder Fee(int fee)
            {
                FeeNative(fee);
                return this;
            }

            public IStackedContentMetadataBuilder GenreId(string genreId)
            {
                GenreIdNative(genreId);
                return this;
            }

            public IStackedContentMetadataBuilder GenreName(string genreName)
            {
                GenreNameNative(genreName);
                return this;
            }

            public IStackedContentMetadataBuilder MediaFormat(StreamingContentMediaFormat contentMediaFormat)
            {
                MediaFormatNative((int)contentMediaFormat);
                return this;
            }

            public IStackedContentMetadataBuilder NetworkAffiliate(string networkAffiliate)
            {
                NetworkAffiliateNative(networkAffiliate);
                return this;
            }

            public IStackedContentMetadataBuilder PlaylistTitle(string playlistTitle)
            {
                PlaylistTitleNative(playlistTitle);
                return this;
            }

            public IStackedContentMetadataBuilder ProgramId(string programId)
            {
                ProgramIdNative(programId);
                return this;
            }

            public IStackedContentMetadataBuilder ProgramTitle(string programTitle)
            {
                ProgramTitleNative(programTitle);
                return this;
            }

            public IStackedContentMetadataBuilder PublisherName(string publisherName)
            {
                PublisherNameNative(publisherName);
                return this;
            }

            public IStackedContentMetadataBuilder StationCode(string stationCode)
            {
                StationCodeNative(stationCode);
                return this;
            }

            public IStackedContentMetadataBuilder StationTitle(string stationTitle)
            {
                StationTitleNative(stationTitle);
                return this;
            }

            /// <summary>
            /// Hours come first and minutes second, matching the "(II)" order; for example, 20 and
            /// 15 arrive in Java as those two arguments in that order.
            /// </summary>
            public IStackedContentMetadataBuilder TimeOfDigitalAiring(int hours, int minutes)
            {
                TimeOfDigitalAiringNative(hours, minutes);
                return this;
            }

            public IStackedContentMetadataBuilder TimeOfProduction(int hours, int minutes)
            {
                TimeOfProductionNative(hours, minutes);
                return this;
            }

            public IStackedContentMetadataBuilder TimeOfTvAiring(int hours, int minutes)
            {
                TimeOfTvAiringNative(hours, minutes);
                return this;
            }

            /// <summary>
            /// Works like the other string setters; only the parameter name differs from the Java
            /// method name uniqueId.
            /// </summary>
            public IStackedContentMetadataBuilder UniqueId(string contentUniqueId)
            {
                UniqueIdNative(contentUniqueId);
                return this;
            }

            /// <summary>
            /// Raw handle of the Java builder class, taken from the shared _members table; it has
            /// the same value as ThresholdClass.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Gives the base class the member table used to look up this binding's Java methods.
            /// </summary>
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// The Java class handle that marks this binding's boundary for the base class; it
            /// comes from the same _members entry as class_ref.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// The managed type registered with _members, which is this builder type.
            /// </summary>
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Lets the runtime wrap an existing Java builder reference without creating a new Java
            /// object, using whatever ownership mode the caller passes.
            /// </summary>
            private StackedContentMetadataBuilder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// The base constructor gets IntPtr.Zero and DoNotTransfer, so the body below is
            /// responsible for creating and attaching the Java object.
            /// </summary>
            [Register(".ctor", "()V", "")]
            public unsafe StackedContentMetadataBuilder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A handle already present means a Java peer is attached before the body runs;
                // returning here stops a second Java builder from being allocated.
                if (Handle != IntPtr.Zero)
                {
                    return;
                }
                // Starts creating the Java object for the "()V" no-argument constructor, using the
                // runtime type of this instance.
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // TransferLocalRef hands the new local reference to this wrapper, which then owns
                // it, so it must not be deleted here. SetHandle has to run before
                // FinishCreateInstance because that call receives this and needs its handle.
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Connector named in the Register attribute on DestroyCppObject; it wraps
            /// n_DestroyCppObject in a JNI-callable delegate once and returns the cached one
            /// afterwards.
            /// </summary>
            private static Delegate GetDestroyCppObjectHandler()
            {
                if (cb_destroyCppObject == null)
                {
                    cb_destroyCppObject = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_DestroyCppObject));
                }
                return cb_destroyCppObject;
            }

            /// <summary>
            /// Entry point for calls from Java: it finds the managed wrapper for the Java
            /// this-reference without taking ownership (DoNotTransfer, since the reference belongs
            /// to the calling JNI frame) and then calls DestroyCppObject on it.
            /// </summary>
            private static void n_DestroyCppObject(IntPtr jnienv, IntPtr nativeThis)
            {
                Java.Lang.Object.GetObject<StackedContentMetadataBuilder>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer).DestroyCppObject();
            }

            /// <summary>
            /// Overrides the base class member by invoking the Java destroyCppObject method with no
            /// arguments; the lookup is virtual on the Java side.
            /// </summary>
            [Register("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
            protected override unsafe void DestroyCppObject()
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("destroyCppObject.()V", this, null);
            }

            /// <summary>
            /// Shared by every setter helper: encodedMember is "name.signature", and the call is
            /// non-virtual, so exactly that Java method runs. The result is the Java builder it
            /// returns, wrapped as a managed builder.
            /// </summary>
            private unsafe StackedContentMetadataBuilder InvokeBuilderMethod(string encodedMember, JniArgumentValue* args)
            {
                JniObjectReference reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, args);
                // TransferLocalRef gives the returned local reference to GetObject, so no
                // DeleteLocalRef is needed for it here.
                return Java.Lang.Object.GetObject<StackedContentMetadataBuilder>(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Packs any number of int arguments for a JNI call; for example, TimeOfTvAiring(20,
            /// 15) gives values of length 2, so args[0] holds 20 and args[1] holds 15, in the order
            /// the "(II)" signature expects.
            /// </summary>
            private unsafe StackedContentMetadataBuilder InvokeIntMethod(string encodedMember, params int[] values)
            {
                // The buffer lives in this method's stack frame and is valid only until it
                // returns, which works because InvokeBuilderMethod uses it synchronously before
                // that.
                JniArgumentValue* args = stackalloc JniArgumentValue[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    args[i] = new JniArgumentValue(values[i]);
                }
                return InvokeBuilderMethod(encodedMember, args);
            }

            /// <summary>
            /// Handles the setters with one string argument; it owns the Java string it creates for
            /// the call.
            /// </summary>
            private unsafe StackedContentMetadataBuilder InvokeStringMethod(string encodedMember, string value)
            {
                // Creates a JNI local reference to a Java copy of the string, which must be
                // released because repeated setter calls in one JNI frame would otherwise pile up
                // local references.
                IntPtr nativeValue = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeValue);
                    return InvokeBuilderMethod(encodedMember, args);
                }
                finally
                {
                    // Runs whether or not the Java call throws, so the local string reference is
                    // always released.
                    JNIEnv.DeleteLocalRef(nativeValue);
                }
            }

            /// <summary>
            /// Does not go through InvokeBuilderMethod because the result is a
            /// StackedContentMetadata, not a builder; GetObject wraps the returned local reference
            /// and takes ownership of it.
            /// </summary>
            [Register("build", "()Lcom/jalvolio/streaming/StackedContentMetadata;", "")]
            private unsafe StackedContentMetadata BuildNative()
            {
                JniObjectReference reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("build.()Lcom/jalvolio/streaming/StackedContentMetadata;", this, null);
                return Java.Lang.Object.GetObject<StackedContentMetadata>(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Builds its own single argument because the map needs a different conversion than the
            /// int and string helpers provide.
            /// </summary>
            [Register("customLabels", "(Ljava/util/Map;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private unsafe StackedContentMetadataBuilder CustomLabelsNative(IDictionary<string, string> labels)
            {
                // Converts the managed dictionary into a Java Map and returns a local reference to
                // it, which the finally block deletes.
                IntPtr nativeLabels = JavaDictionary<string, string>.ToLocalJniHandle(labels);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeLabels);
                    return InvokeBuilderMethod("customLabels.(Ljava/util/Map;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeLabels);
                    // Keeps the managed dictionary reachable until the Java call has finished
                    // using the converted map.
                    GC.KeepAlive(labels);
                }
            }

            /// <summary>
            /// Typical int setter: the encoded member pairs the Java name with its JNI signature,
            /// and InvokeIntMethod sends the values in order.
            /// </summary>
            [Register("dateOfDigitalAiring", "(III)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DateOfDigitalAiringNative(int year, int month, int day)
            {
                return InvokeIntMethod("dateOfDigitalAiring.(III)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", year, month, day);
            }

            [Register("dateOfProduction", "(III)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DateOfProductionNative(int year, int month, int day)
            {
                return InvokeIntMethod("dateOfProduction.(III)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", year, month, day);
            }

            [Register("dateOfTvAiring", "(III)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DateOfTvAiringNative(int year, int month, int day)
            {
                return InvokeIntMethod("dateOfTvAiring.(III)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", year, month, day);
            }

            /// <summary>
            /// Receives the enum already cast to int by the public setter, then sends it as the
            /// only "(I)" argument.
            /// </summary>
            [Register("deliveryAdvertisementCapability", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DeliveryAdvertisementCapabilityNative(int value)
            {
                return InvokeIntMethod("deliveryAdvertisementCapability.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("deliveryComposition", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DeliveryCompositionNative(int value)
            {
                return InvokeIntMethod("deliveryComposition.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("deliveryMode", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DeliveryModeNative(int value)
            {
                return InvokeIntMethod("deliveryMode.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("deliverySubscriptionType", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DeliverySubscriptionTypeNative(int value)
            {
                return InvokeIntMethod("deliverySubscriptionType.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            /// <summary>
            /// Typical string setter: its single argument is converted and released by
            /// InvokeStringMethod.
            /// </summary>
            [Register("dictionaryClassificationC3", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DictionaryClassificationC3Native(string value)
            {
                return InvokeStringMethod("dictionaryClassificationC3.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("dictionaryClassificationC4", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DictionaryClassificationC4Native(string value)
            {
                return InvokeStringMethod("dictionaryClassificationC4.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("dictionaryClassificationC6", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DictionaryClassificationC6Native(string value)
            {
                return InvokeStringMethod("dictionaryClassificationC6.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("distributionModel", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder DistributionModelNative(int value)
            {
                return InvokeIntMethod("distributionModel.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("episodeId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder EpisodeIdNative(string value)
            {
                return InvokeStringMethod("episodeId.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("episodeNumber", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder EpisodeNumberNative(string value)
            {
                return InvokeStringMethod("episodeNumber.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("episodeSeasonNumber", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder EpisodeSeasonNumberNative(string value)
            {
                return InvokeStringMethod("episodeSeasonNumber.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("episodeTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder EpisodeTitleNative(string value)
            {
                return InvokeStringMethod("episodeTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("fee", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder FeeNative(int value)
            {
                return InvokeIntMethod("fee.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("genreId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder GenreIdNative(string value)
            {
                return InvokeStringMethod("genreId.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("genreName", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder GenreNameNative(string value)
            {
                return InvokeStringMethod("genreName.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("mediaFormat", "(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder MediaFormatNative(int value)
            {
                return InvokeIntMethod("mediaFormat.(I)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("networkAffiliate", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder NetworkAffiliateNative(string value)
            {
                return InvokeStringMethod("networkAffiliate.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("playlistTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder PlaylistTitleNative(string value)
            {
                return InvokeStringMethod("playlistTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("programId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder ProgramIdNative(string value)
            {
                return InvokeStringMethod("programId.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("programTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder ProgramTitleNative(string value)
            {
                return InvokeStringMethod("programTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("publisherName", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder PublisherNameNative(string value)
            {
                return InvokeStringMethod("publisherName.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("stationCode", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder StationCodeNative(string value)
            {
                return InvokeStringMethod("stationCode.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            [Register("stationTitle", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder StationTitleNative(string value)
            {
                return InvokeStringMethod("stationTitle.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }

            /// <summary>
            /// Two int arguments, sent in the order they are given.
            /// </summary>
            [Register("timeOfDigitalAiring", "(II)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder TimeOfDigitalAiringNative(int hours, int minutes)
            {
                return InvokeIntMethod("timeOfDigitalAiring.(II)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", hours, minutes);
            }

            [Register("timeOfProduction", "(II)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder TimeOfProductionNative(int hours, int minutes)
            {
                return InvokeIntMethod("timeOfProduction.(II)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", hours, minutes);
            }

            [Register("timeOfTvAiring", "(II)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder TimeOfTvAiringNative(int hours, int minutes)
            {
                return InvokeIntMethod("timeOfTvAiring.(II)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", hours, minutes);
            }

            /// <summary>
            /// Last of the string setters; it works like the others, and its result is dropped by
            /// UniqueId.
            /// </summary>
            [Register("uniqueId", "(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", "")]
            private StackedContentMetadataBuilder UniqueIdNative(string value)
            {
                return InvokeStringMethod("uniqueId.(Ljava/lang/String;)Lcom/jalvolio/streaming/StackedContentMetadata$Builder;", value);
            }
        }
    }
}
