/*
 * Keeps the featured-products list for every facility as one Akavache entry that expires a day
 * after it is written. GetAsync reads it back and turns a missing, expired or null entry into an
 * empty sequence. InsertAsync replaces the entry under a one-slot semaphore, so concurrent writers
 * run one after another.
 */
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Akavache;
using System.Threading.Tasks;

namespace CyleRa.Business.FeaturedProducts
{
    public class FeaturedProductsCache : IFeaturedProductsCache
    {
        private const int CacheExpirationTimeInDays = 1;
        private readonly Akavache.IBlobCache cache;
        /// <summary>
        /// Allows one InsertAsync at a time, so one caller's Invalidate and InsertObject pair
        /// cannot interleave with another's.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim semaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);
        private readonly string FeaturedProductsKey = "FeaturedProductsKey";

        public FeaturedProductsCache(Akavache.IBlobCache cache)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public async Task<IEnumerable<FacilityFeaturedProducts>> GetAsync()
        {
            try
            {
                // Akavache raises KeyNotFoundException when the key is absent or expired. Awaiting
                // the returned observable works through System.Reactive.Linq.
                return await cache.GetObject<IEnumerable<FacilityFeaturedProducts>>(FeaturedProductsKey) ?? Enumerable.Empty<FacilityFeaturedProducts>();
            }
            catch (KeyNotFoundException)
            {
                //  totally normal, nothing in the cache... swallow this
                return Enumerable.Empty<FacilityFeaturedProducts>();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task InsertAsync(IEnumerable<FacilityFeaturedProducts> featuredProducts)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                // A null argument is stored as an empty list, so later reads still get a non-null
                // sequence.
                featuredProducts ??= Enumerable.Empty<FacilityFeaturedProducts>();

                await cache.Invalidate(FeaturedProductsKey);
                await cache.InsertObject(FeaturedProductsKey, featuredProducts, TimeSpan.FromDays(CacheExpirationTimeInDays));
            }
            finally
            {
                _ = semaphoreSlim.Release();
            }
        }
    }
}
