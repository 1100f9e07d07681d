using System;

namespace Golf.Abstractions.Caching
{
    /// <summary>
    /// Represents the options to be used by a <see cref="ICachingProvider"/>
    /// </summary>
    public class CacheEntryOptions
    {
        /// <summary>
        /// Gets or sets an absolute expiration date for the cache entry.
        /// </summary>
        public DateTimeOffset? AbsoluteExpiration { get; set; }

        /// <summary>
        /// Gets or sets a relative time from <see cref="DateTimeOffset.Now"/> when this cache entry expires.
        /// </summary>
        public TimeSpan? AbsoluteExpirationRelativeToNow
        {
            // Computed against the current time on every read, so it shrinks and can go negative.
            get
            {
                if (AbsoluteExpiration == null)
                    return null;
                else
                    return AbsoluteExpiration - DateTimeOffset.Now;
            }
            set
            {
                // Setting null leaves any existing absolute expiration in place.
                if (value.HasValue)
                    AbsoluteExpiration = DateTimeOffset.Now.Add(value.Value);
            }
        }

        /// <summary>
        /// Gets or sets how long a cache entry can be inactive (e.g. not accessed) before it will be removed. This will not extend the entry lifetime beyond the absolute expiration (if set).
        /// </summary>
        public TimeSpan? SlidingExpiration { get; set; }

        /// <summary>
        /// Returns a bool indicating whether or not the options are valid.
        /// </summary>
        public bool IsValid
        {
            // Options need at least one expiration to be valid.
            get { return AbsoluteExpiration != null || SlidingExpiration != null; }
        }

        /// <summary>
        /// Returns a new instance of CacheEntryOptions with the provided parameters populated to their correct properties.
        /// </summary>
        /// <param name="timespan"><see cref="TimeSpan"/></param>
        public static CacheEntryOptions Create(TimeSpan timespan)
        {
            // Converted to an absolute time at the moment of creation.
            return new CacheEntryOptions() { AbsoluteExpirationRelativeToNow = timespan };
        }
    }
}
