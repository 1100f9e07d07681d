using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace CyleRa.Mobile.GeoData.Service
{
    /// <summary>
    /// Caches lists per key for the session and exposes them as read-only collections; an empty or
    /// failed fetch is never cached, so the next call queries again.
    /// </summary>
    public class LocationLookupService : ILocationLookupService
    {
        private readonly ICyleRaLocationLookupApi                                                                      _locationLookupApi;
        private          bool                                                                                           isLoadingCountry;
        private          bool                                                                                           isLoadingStateProvince;
        /// <summary>
        /// Clearing replaces these dictionaries instead of emptying them, so a reference already
        /// handed out keeps its old contents.
        /// </summary>
        internal         IDictionary<string, IList<Country>>                                                            countryCache         = new ConcurrentDictionary<string, IList<Country>>();
        internal         IDictionary<string, IDictionary<string, Country>>                                              countryCodeMapCache  = new ConcurrentDictionary<string, IDictionary<string, Country>>();
        internal         IDictionary<string, IList<StateProvince>>                                                      stateProvinceCache   = new ConcurrentDictionary<string, IList<StateProvince>>();

        public LocationLookupService(ICyleRaLocationLookupApi locationLookupApi)
        {
            _locationLookupApi = locationLookupApi;
        }

        public virtual void ClearCountryCache()
        {
            countryCache        = new ConcurrentDictionary<string, IList<Country>>();
            countryCodeMapCache = new ConcurrentDictionary<string, IDictionary<string, Country>>();
        }

        public virtual void ClearStateProvinceCache()
        {
            stateProvinceCache = new ConcurrentDictionary<string, IList<StateProvince>>();
        }

        /// <summary>
        /// Check if the service is busy.
        /// </summary>
        /// <returns>bool</returns>
        public bool IsLoading()
        {
            // Each flag is a plain bool, so with two overlapping loads of one kind the first to
            // finish clears it while the other is still running.
            return isLoadingCountry || isLoadingStateProvince;
        }

        /// <summary>
        /// Fetch a list of countries from the service.
        /// If the cacheKey has data for it, return from there.
        /// The first time will take a little as it is cached for the rest of the session.
        /// </summary>
        /// <param name="cacheKey">Optional cachekey if multiple caches are needed.</param>
        /// <param name="firstCountries">Optional list of countries in that order to make sure they appear first.</param>
        /// <param name="filterCountries">Optional list of countries to limit dataset to.</param>
        /// <returns>CountryPassFail holding the countries and code map if successful, otherwise the exception.</returns>
        public virtual async Task<CountryPassFail> GetCountriesAsync(string cacheKey = "", IList<string> firstCountries = null, IList<string> filterCountries = null)
        {
            var passFail = new CountryPassFail();
            var countries = GetCacheCountries(cacheKey);
            var countryCodeMap = GetCacheCountryCodeMap(cacheKey);

            // The list and the code map are cached together, so a miss on either one reloads both.
            if (countries == null || countryCodeMap == null)
            {
                isLoadingCountry = true;
                try
                {
                    // The filter and order are applied only when the key misses. A later call with
                    // the same key gets the cached order even if it passes other lists.
                    countries = await QueryFilterSortCountriesAsync(filterCountries, firstCountries);
                    if (countries?.Count > 0)
                    {
                        countries = new ReadOnlyCollection<Country>(countries);
                        countryCodeMap = new Dictionary<string, Country>();
                        foreach (var country in countries)
                        {
                            // Add throws on a duplicate country code. The exception lands in the
                            // catch below, so nothing is cached and the result carries the error.
                            countryCodeMap.Add(country.Code, country);
                        }
                        countryCodeMap = new ReadOnlyDictionary<string, Country>(countryCodeMap);
                        CacheCountry(cacheKey, countries, countryCodeMap);
                    }
                }
                catch (Exception e)
                {
                    passFail.Exception = e;
                }
                // Reached after the catch as well, so the flag is cleared on failure too.
                isLoadingCountry = false;
            }
            else
            {
                OnCountryCacheHit(cacheKey);
            }

            if (passFail.Exception == null)
            {
                // Callers get empty collections rather than null on success, and both stay null
                // when Exception is set.
                passFail.Data = (countries?.Count > 0) ? countries : new List<Country>();
                passFail.Map = (countryCodeMap?.Count > 0) ? countryCodeMap : new Dictionary<string, Country>();
            }

            return passFail;
        }

        /// <summary>
        /// Fetch a list of states by country from the service.
        /// If the countryCode has data for it, return from there.
        /// </summary>
        /// <param name="countryCode">Country name, code, or two letter abbreviation.</param>
        /// <returns>StateProvincePassFail holding the states if successful, otherwise the exception.</returns>
        public virtual async Task<StateProvincePassFail> GetStateProvinceByCountryCodeAsync(string countryCode)
        {
            var passFail = new StateProvincePassFail();
            var states = GetCacheStates(countryCode);

            if (states == null)
            {
                isLoadingStateProvince = true;
                try
                {
                    states = await QuerySortStatesAsync(countryCode);
                    if (states?.Count > 0)
                    {
                        states = new ReadOnlyCollection<StateProvince>(states);
                        CacheStateProvince(countryCode, states);
                    }
                }
                catch (Exception e)
                {
                    // check to see what the darn exception is
                    if (IsCountryStatelessException(countryCode, e))
                    {
                        // A country known to have no states is cached as empty. Without that,
                        // every later call would query the API again.
                        states = new ReadOnlyCollection<StateProvince>(new List<StateProvince>());
                        CacheStateProvince(countryCode, states);
                    }
                    else
                    {
                        passFail.Exception = e;
                    }
                }
                isLoadingStateProvince = false;
            }
            else
            {
                OnStateProvinceCacheHit(countryCode);
            }

            if (passFail.Exception == null)
            {
                passFail.Data = (states?.Count > 0) ? states : new List<StateProvince>();
            }

            return passFail;
        }

        /// <summary>
        /// Returns null on a miss. The cached list is never null, because only non-empty lists are
        /// stored.
        /// </summary>
        protected virtual IList<Country> GetCacheCountries(string key)
        {
            IList<Country> value;
            countryCache.TryGetValue(key, out value);
            return value;
        }

        protected virtual IDictionary<string, Country> GetCacheCountryCodeMap(string key)
        {
            IDictionary<string, Country> value;
            countryCodeMapCache.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Returns null when the API gives nothing. Codes are compared case-insensitively. When a
        /// filter is given without an order, the filter's order also sets the display order.
        /// </summary>
        protected virtual async Task<IList<Country>> QueryFilterSortCountriesAsync(IList<string> filter, IList<string> order)
        {
            var countries = await _locationLookupApi.GetAllCountries();
            if (countries?.Length > 0)
            {
                var countryList = new List<Country>(countries);

                // Initial Filter
                if (filter?.Count > 0)
                {
                    filter = filter.Select(s => s.ToLower()).ToList();
                    // A filter code that matches no country is dropped silently, so the result can
                    // be empty.
                    countryList = countryList.Where(c => filter.Contains(c.Code.ToLower())).ToList();
                }
                // Default sort
                countryList.Sort();

                // First order
                if (filter?.Count > 0)
                {
                    if (order == null || order.Count == 0)
                    {
                        // Example: filter ["US","CA"] with no order gives US then CA, not CA then
                        // US as the default sort would.
                        order = filter;
                    }
                }
                // Custom order
                if (order?.Count > 0)
                {
                    order = order.Select(s => s.ToLower()).ToList();
                    var comparer = new SourceOrderComparer<string>(order);
                    // Countries named in the order list come first in that list's order. The rest
                    // keep the default sort after them.
                    var ordered = countryList.Where(a => order.Contains(a.Code.ToLower())).OrderBy(c => c.Code.ToLower(), comparer).ToList();
                    var unordered = countryList.Where(a => !order.Contains(a.Code.ToLower())).ToList();
                    ordered.AddRange(unordered);
                    countryList = ordered;
                }

                return countryList;
            }
            return null;
        }

        protected virtual void CacheCountry(string key, IList<Country> data, IDictionary<string, Country> map)
        {
            countryCache[key] = data;
            countryCodeMapCache[key] = map;
        }

        /// <summary>
        /// Keyed by the countryCode exactly as passed, so "US" and "us" are cached separately.
        /// </summary>
        protected virtual IList<StateProvince> GetCacheStates(string countryCode)
        {
            IList<StateProvince> value;
            stateProvinceCache.TryGetValue(countryCode, out value);
            return value ?? null;
        }

        protected virtual async Task<IList<StateProvince>> QuerySortStatesAsync(string countryCode)
        {
            var states = await _locationLookupApi.GetStatesByCountryCode(countryCode);
            if (states?.Length > 0)
            {
                var stateList = new List<StateProvince>(states);
                stateList.Sort();
                return stateList;
            }
            return null;
        }

        protected virtual void CacheStateProvince(string countryCode, IList<StateProvince> data)
        {
            stateProvinceCache[countryCode] = data;
        }

        /// <summary>
        /// Returns false here. Subclasses can override it so an API error for a stateless country
        /// becomes a cached empty list.
        /// </summary>
        protected virtual bool IsCountryStatelessException(string countryCode, Exception e)
        {
            return false;
        }

        /// <summary>
        /// Called everytime a cached value is being retrieved by cacheKey.  Useful for adding logic on cache hits.
        /// </summary>
        /// <param name="cacheKey">The cacheKey passed into Get.</param>
        protected virtual void OnCountryCacheHit(string cacheKey)
        {
            // Can leave this to be extended
        }

        /// <summary>
        /// Called everytime a cached value is being retrieved by countryCode.  Useful for adding logic on cache hits.
        /// </summary>
        /// <param name="countryCode">The countryCode passed into Get.</param>
        protected virtual void OnStateProvinceCacheHit(string countryCode)
        {
            // Can leave this to be extended
        }
    }

    /// <summary>
    /// Orders items by their position in the source list. This is meant only for items that appear
    /// in the list, because IndexOf returns -1 for any other item.
    /// </summary>
    internal class SourceOrderComparer<T> : IComparer<T>
    {
        private readonly IList<T> source;

        public SourceOrderComparer(IList<T> source)
        {
            this.source = source;
        }

        public int Compare(T a, T b)
        {
            return source.IndexOf(a) - source.IndexOf(b);
        }
    }
}
