/*
 * Declares how the app reads an advertising identifier, either cached or through a try-get with an
 * optional error callback, and tracking-authorization states.
 */
using System;

namespace CyleRa.Business.AdvertisingId
{
    public interface IAdvertisingIdProvider
    {
        string CachedAdvertisingId { get;  }

        bool TryGetAdvertisingId(out string adId, Action<Exception> onError = null);

        bool IsAdvertisingTrackingEnabled { get;  }

        void Initialize();
    }

    public enum TrackingAuthorizationStatus
    {
        NotDetermined = 0,
        Restricted,
        Denied,
        Authorized
    }
}
