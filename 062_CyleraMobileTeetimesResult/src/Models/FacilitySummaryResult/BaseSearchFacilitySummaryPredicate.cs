using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// The filters a facility-summary search sends, as the query strings the API takes.
	/// </summary>
	[DataContract]
	public abstract class BaseSearchFacilitySummaryPredicate
	{
		[DataMember]
		public string PriceMin { get; set; }
		[DataMember]
		public string PriceMax { get; set; }
		[DataMember]
		public string PlayerCount { get; set; }
		[DataMember]
		public string FacilityTags { get; set; }
		[DataMember]
		public string RateTags { get; set; }
		[DataMember]
		public string DateMin { get; set; }
		[DataMember]
		public string DateMax { get; set; }
		[DataMember]
		public string TimeMin { get; set; }
		[DataMember]
		public string TimeMax { get; set; }
		[DataMember]
		public string HoleCount { get; set; }
		[DataMember]
		public string Take { get; set; }
		[DataMember]
		public string Skip { get; set; }
		[DataMember]
		public string SortBy { get; set; }
		[DataMember]
		public string SortDirection { get; set; }
		[DataMember]
		public string RateType { get; set; }
		[DataMember]
		public ExpandRequest Options { get; set; }
		[DataMember]
		public string Fields { get; set; }
		[DataMember]
		public string TradeOnly { get; set; }
		[DataMember]
		public float? Latitude { get; set; }
		[DataMember]
		public float? Longitude { get; set; }
		[DataMember]
		public bool IsIOS { get; set; }

		protected BaseSearchFacilitySummaryPredicate(string pricemin, string pricemax, string playercount, string facilitytags, string ratetags,
		                                             string datemin, string datemax, string timemin, string timemax, string holecount,
		                                             string take, string skip, string sortby, string sortdirection, string ratetype,
		                                             ExpandRequest options, string fields, string tradeonly,
		                                             float? latitude, float? longitude, bool isIOS)
		{
			PriceMin = pricemin;
			PriceMax = pricemax;
			PlayerCount = playercount;
			FacilityTags = facilitytags;
			RateTags = ratetags;
			DateMin = datemin;
			DateMax = datemax;
			TimeMin = timemin;
			TimeMax = timemax;
			HoleCount = holecount;
			Take = take;
			Skip = skip;
			SortBy = sortby;
			SortDirection = sortdirection;
			RateType = ratetype;
			Options = options;
			Fields = fields;
			TradeOnly = tradeonly;
			Latitude = latitude;
			Longitude = longitude;
			IsIOS = isIOS;
		}
	}
}
