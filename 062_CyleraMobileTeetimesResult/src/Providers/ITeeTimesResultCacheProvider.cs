using System;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Providers
{
	/// <summary>
	/// Tee times result cache provider.
	/// </summary>
    public interface ITeeTimesResultCacheProvider
    {
		/// <summary>
		/// Gets (or fetches if cache is expired) a FacilitySummaryCollection.
		/// </summary>
		/// <returns>The result collection.</returns>
		/// <param name="fetchFun">Delegate to call to fetch a FacilitySummaryCollection when cache is expired</param>
		/// <param name="expiration">When the cached result expires.</param>
		/// <param name="force">If set to <c>true</c> forces to fetch a new FacilitySummaryCollection.</param>
        Task<FacilitySummaryCollection> GetOrFetchResults(Func<Task<FacilitySummaryCollection>> fetchFun,
                                                     DateTimeOffset expiration,
                                                     bool force = false);
    }
}
