using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// A facility-summary result with the cache entry it was read from or stored in.
	/// </summary>
	public class FacilitySummaryCachedResult
	{
		public ResultCacheInfo CacheInfo { get; set; }

		public FacilitySummaryCollection Items { get; set; }
	}

	public class ResultCacheInfo
	{
		public string Id { get; set; }

		public int ResultCount { get; set; }
	}
}
