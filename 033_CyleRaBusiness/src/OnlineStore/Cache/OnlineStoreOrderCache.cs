/*
 * Caches product orders in an Akavache blob cache, one entry per facility and order, each kept for
 * one day. A missing key reads as null, and inserts run one at a time behind a one-slot semaphore.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3;
using CyleRa.Business.CyleraAPI.Models.Products;
using Xamarin.Essentials;

namespace CyleRa.Business.OnlineStore.Cache
{
	public class OnlineStoreOrderCache : IOnlineStoreOrderCache
    {
		const int CacheExpirationTimeInDays = 1;

        readonly Akavache.IBlobCache cache;

		protected string Key => "OnlineStoreOrderKey";

		/// <summary>
		/// Lets only one caller in at a time; only InsertAsync waits on it.
		/// </summary>
		readonly System.Threading.SemaphoreSlim semaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);

        public OnlineStoreOrderCache(Akavache.IBlobCache cache)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

		public async Task<ProductOrder> GetAsync(int facilityId, string orderId)
		{
			try
			{
                string key = GetKey(facilityId, orderId);
				ProductOrder result = await cache.GetObject<ProductOrder>(key);

                if (result != null)
                {
					return result;
                }
				return null;
			}
			catch (System.Collections.Generic.KeyNotFoundException)
			{
				// Akavache's GetObject throws KeyNotFoundException for an absent key, which is
				// reported as null; any other exception is rethrown.
				return null;
			}
			catch
			{
                throw;
			}
        }

        public async Task InsertAsync(int facilityId, ProductOrder order)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                string key = GetKey(facilityId, order.OrderId);

                // Removes any earlier entry for this key, so the new order is stored with a fresh
                // one-day expiry.
                await cache.Invalidate(key);

                await cache.InsertObject(key, order, TimeSpan.FromDays(CacheExpirationTimeInDays));
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

		private string GetKey(int facilityId, string orderId)
        {
            // For facility 5 and order "A1" this gives "OnlineStoreOrderKey_5_A1".
            return $"{Key}_{facilityId}_{orderId}";
        }

	}
}
