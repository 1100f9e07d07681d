using System;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.TeetimesApiProvider.Refit
{
    /// <summary>
    /// Keeps the last facility-summary result in memory until it expires.
    /// </summary>
    public class TeeTimesResultCacheProvider : ITeeTimesResultCacheProvider
    {
        private readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);
        private FacilitySummaryCollection cached;
        private DateTimeOffset expiration;

        public async Task<FacilitySummaryCollection> GetOrFetchResults(Func<Task<FacilitySummaryCollection>> fetchFun, DateTimeOffset expiration, bool force = false)
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                if (force || cached == null || DateTimeOffset.Now > this.expiration)
                {
                    cached = await fetchFun().ConfigureAwait(false);
                    this.expiration = expiration;
                }

                return cached;
            }
            finally
            {
                gate.Release();
            }
        }
    }
}
