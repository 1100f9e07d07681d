using System;

namespace Golf.Abstractions.Caching
{

    /// <summary>
    /// Fluent setters that return the same instance for chaining.
    /// </summary>
    public static class CacheEntryOptionsExtensions
    {
        /// <summary>
        /// Sets the AbsoluteExpiration property.
        /// </summary>
        /// <param name="cacheEntryOptions">Should not be null</param>
        /// <param name="expirationDateTimeOffset">Date at which this cache entry should expire.</param>
        public static CacheEntryOptions SetAbsoluteExpiration(this CacheEntryOptions cacheEntryOptions, DateTimeOffset expirationDateTimeOffset)
        {
            // A null instance is passed through unchanged, so a chain on null ends with null.
            if (cacheEntryOptions != null)
                cacheEntryOptions.AbsoluteExpiration = expirationDateTimeOffset;
            return cacheEntryOptions;
        }

        /// <summary>
        /// Sets the AbsoluteExpirationRelativeToNow. This property is not set manually, it uses AbsoluteExpirationDate property when getting and setting the value.
        /// </summary>
        /// <param name="cacheEntryOptions">Should not be null</param>
        /// <param name="timespan">TimeSpan from when this method is called at when specified timespan has elapsed the item is supposed to expire.</param>
        public static CacheEntryOptions SetRelativeExpiration(this CacheEntryOptions cacheEntryOptions, TimeSpan timespan)
        {
            // Resolved against the current time now, not when the entry is stored.
            if (cacheEntryOptions != null)
                cacheEntryOptions.AbsoluteExpirationRelativeToNow = timespan;
            return cacheEntryOptions;
        }

        /// <summary>
        /// Sets the SlidingExpiration property.
        /// </summary>
        /// <param name="cacheEntryOptions">Should not be null</param>
        /// <param name="timespan">TimeSpan from last use of cache item, after which the item will expire, whether or not there is an absolute expiration.</param>
        public static CacheEntryOptions SetSlidingExpiration(this CacheEntryOptions cacheEntryOptions, TimeSpan timespan)
        {
            // Sliding expiration is stored as given and not checked against the absolute
            // expiration.
            if (cacheEntryOptions != null)
                cacheEntryOptions.SlidingExpiration = timespan;
            return cacheEntryOptions;
        }
    }

}
