using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// A facility-summary search around a point, within a proximity in miles.
	/// </summary>
	[DataContract]
	public class SearchFacilitySummaryByGeoPredicate : BaseSearchFacilitySummaryPredicate
	{
		[DataMember]
		public int Proximity { get; set; }

		[DataMember]
		public bool PromotedCampaignsOnly { get; set; }

		public SearchFacilitySummaryByGeoPredicate(string pricemin, string pricemax, string playercount, string facilitytags, string ratetags,
		                                           string datemin, string datemax, string timemin, string timemax, string holecount,
		                                           string take, string skip, string sortby, string sortdirection, string ratetype,
		                                           ExpandRequest options, string fields, string tradeonly,
		                                           float latitude, float longitude, bool isIOS, int proximity, bool promotedCampaignsOnly)
			: base(pricemin, pricemax, playercount, facilitytags, ratetags, datemin, datemax, timemin, timemax, holecount,
			       take, skip, sortby, sortdirection, ratetype, options, fields, tradeonly, latitude, longitude, isIOS)
		{
			Proximity = proximity;
			PromotedCampaignsOnly = promotedCampaignsOnly;
		}
	}
}
