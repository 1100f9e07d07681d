using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// A facility-summary search over the given facility ids.
	/// </summary>
	[DataContract]
	public class SearchFacilitySummaryPredicate : BaseSearchFacilitySummaryPredicate
	{
		[DataMember]
		public IList<int> FacilityIds { get; set; }

		public SearchFacilitySummaryPredicate(string pricemin, string pricemax, string playercount, string facilitytags, string ratetags,
		                                      string datemin, string datemax, string timemin, string timemax, string holecount,
		                                      string take, string skip, string sortby, string sortdirection, string ratetype,
		                                      ExpandRequest options, string fields, string tradeonly,
		                                      float? latitude, float? longitude, bool isIOS, IList<int> facilityIds)
			: base(pricemin, pricemax, playercount, facilitytags, ratetags, datemin, datemax, timemin, timemax, holecount,
			       take, skip, sortby, sortdirection, ratetype, options, fields, tradeonly, latitude, longitude, isIOS)
		{
			FacilityIds = facilityIds;
		}
	}
}
