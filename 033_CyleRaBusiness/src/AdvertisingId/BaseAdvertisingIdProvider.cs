/*
 * Subclasses supply the raw identifier and the authorization request, and this base reads the
 * identifier only while AuthorizationStatus is Authorized. TryGetAdvertisingId sends getter
 * exceptions to an optional callback and returns false for them or for a null result.
 * RefreshCachedId stores a successful read in CachedAdvertisingId. Initialize requests
 * authorization and discards any exception.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.AdvertisingId
{
    public abstract class BaseAdvertisingIdProvider : IAdvertisingIdProvider
    {
        public abstract string AdvertisingIdentifier { get; }
        public abstract void RequestTrackingAuthorization();

        public bool IsAdvertisingTrackingEnabled => AuthorizationStatus == TrackingAuthorizationStatus.Authorized;
        
        public string CachedAdvertisingId { get; protected set; }
        
        public TrackingAuthorizationStatus AuthorizationStatus { get; protected set; }

        public virtual void RefreshCachedId()
        {
            // The read runs on the thread pool and the caller does not wait for it;
            // CachedAdvertisingId keeps its old value when no identifier comes back.
            Task.Run(RefreshCachedIdAsync);
        }

        protected virtual Task RefreshCachedIdAsync()
        {
            if (TryGetAdvertisingId(out var adId))
            {
                CachedAdvertisingId = adId;
            }
            return Task.CompletedTask;
        }

        public virtual bool TryGetAdvertisingId(out string adId, Action<Exception> onError = null)
        {
            adId = null;
            try
            {
                adId = IsAdvertisingTrackingEnabled ? AdvertisingIdentifier : null;
            }
            catch (Exception ex)
            {
                onError?.Invoke(ex);
            }
            return adId != null;
        }

        public virtual void Initialize()
        {
            try
            {
                RequestTrackingAuthorization();
            }
            catch (Exception)
            {
            }
        }
    }
}
