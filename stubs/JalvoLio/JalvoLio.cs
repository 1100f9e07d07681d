// Stand-in for the rest of the JalvoLio analytics SDK that 002 binds: the Java base types
// (CppJavaBinder, StreamingAssetMetadata, the extended analytics, the listener interfaces) and the
// SDK's cross-platform interfaces and enums. Nothing calls their members, so the interfaces and
// enums are bare; members are added as callers need them.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace JalvoLio.Utils.Cpp
{
    /// <summary>
    /// Base of the bound types whose Java object fronts a native object; the native object is
    /// released through DestroyCppObject.
    /// </summary>
    [Register ("com/jalvolio/utils/cpp/CppJavaBinder", DoNotGenerateAcw = true)]
    public abstract partial class CppJavaBinder : Java.Lang.Object
    {
        protected CppJavaBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        protected virtual void DestroyCppObject ()
        {
        }
    }
}

namespace JalvoLio
{
    [Register ("com/jalvolio/PublisherUniqueDeviceIdListener", "", "JalvoLio.IPublisherUniqueDeviceIdListenerInvoker")]
    public partial interface IPublisherUniqueDeviceIdListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnPublisherUniqueDeviceIdAvailable (string deviceId, string publisherId);
    }

    [Register ("com/jalvolio/CrossPublisherUniqueDeviceIdChangeListener", "", "JalvoLio.ICrossPublisherUniqueDeviceIdChangeListenerInvoker")]
    public partial interface ICrossPublisherUniqueDeviceIdChangeListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnCrossPublisherUniqueDeviceIdChanged (string crosspublisherId);
    }
}

namespace JalvoLio.Streaming
{
    [Register ("com/jalvolio/streaming/StreamingAssetMetadata", DoNotGenerateAcw = true)]
    public abstract partial class StreamingAssetMetadata : JalvoLio.Utils.Cpp.CppJavaBinder
    {
        protected StreamingAssetMetadata (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("com/jalvolio/streaming/StreamingExtendedAnalytics", DoNotGenerateAcw = true)]
    public partial class ExtendedAnalytics : JalvoLio.Utils.Cpp.CppJavaBinder
    {
        protected ExtendedAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("com/jalvolio/streaming/StreamingListener", "", "JalvoLio.Streaming.IStreamingListenerInvoker")]
    public partial interface IStreamingListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnStateChanged (int oldState, int newState, IDictionary<string, string> eventLabels, int time);
    }

    /// <summary>
    /// One heartbeat step: from PlayingTime (ms of play) on, a heartbeat every Interval ms.
    /// </summary>
    public partial class HeartbeatInterval
    {
        public HeartbeatInterval (long playingTime, long interval)
        {
            PlayingTime = playingTime;
            Interval = interval;
        }

        public long PlayingTime { get; }
        public long Interval { get; }
    }
}

namespace JalvoLio
{
    public partial interface IConfiguration
    {
    }

    public partial interface IEventInfo
    {
    }

    public partial interface IPublisherConfigurationBuilder
    {
    }

    public partial interface IPartnerConfigurationBuilder
    {
    }

    public enum LiveTransmissionMode
    {
    }

}

namespace JalvoLio.Streaming
{
    public partial interface IContentMetadata
    {
    }

    public partial interface IContentMetadataBuilder
    {
    }

    public partial interface IStackedContentMetadata
    {
    }

    public partial interface IStackedContentMetadataBuilder
    {
    }

    public partial interface IStreamingConfiguration
    {
    }

    public partial interface IStreamingConfigurationBuilder
    {
    }

    public partial interface IStreamingPublisherConfiguration
    {
    }

    public partial interface IStreamingAnalytics
    {
    }

    public enum StreamingContentMediaFormat
    {
    }

    public enum StreamingContentDistributionModel
    {
    }

    public enum StreamingContentDeliverySubscriptionType
    {
    }

    public enum StreamingContentDeliveryMode
    {
    }

    public enum StreamingContentDeliveryComposition
    {
    }

    public enum StreamingContentDeliveryAdvertisementCapability
    {
    }

    public enum StreamingContentType
    {
    }

    public enum StreamingContentFeedType
    {
    }

}
