/*
 * Stores one authentication data object in an Akavache blob cache under a fixed key, with a
 * one-day expiry. Reads return a new empty object when the key is missing and rethrow any other
 * error. Writes go through a one-slot semaphore, so one write's invalidate-then-insert pair cannot
 * interleave with another write. Reads do not take the semaphore.
 */
using Akavache;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Business.Authentication
{
    public class BeAuthDataCache : IBeAuthDataCache
    {
        private readonly IBlobCache _cache;
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        private const int CacheExpirationTimeInDays = 1;
        private readonly string BeAuthDataKey = "BeAuthDataKey";

        public BeAuthDataCache(IBlobCache cache)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public async Task<BeAuthData> GetAsync()
        {
            try
            {
                var beAuthData = await _cache.GetObject<BeAuthData>(BeAuthDataKey);
                return beAuthData;
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                // A missing key gives a new empty object instead of an exception, so callers do
                // not need to handle the first run.
                return new BeAuthData();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task InsertAsync(BeAuthData data)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await _cache.Invalidate(BeAuthDataKey);
                await _cache.InsertObject(BeAuthDataKey, data, TimeSpan.FromDays(CacheExpirationTimeInDays));
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
