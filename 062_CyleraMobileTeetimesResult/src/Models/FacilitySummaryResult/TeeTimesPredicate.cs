using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// The filters of a facility's tee-time search, as the query strings the API takes.
	/// </summary>
	[DataContract]
	public class TeeTimesPredicate
	{
		[DataMember]
		public string FacilityId { get; set; }
		[DataMember]
		public string DateMin { get; set; }
		[DataMember]
		public string DateMax { get; set; }
		[DataMember]
		public string PriceMin { get; set; }
		[DataMember]
		public string PriceMax { get; set; }
		[DataMember]
		public string Players { get; set; }
		[DataMember]
		public string PlayerRule { get; set; }
		[DataMember]
		public string TimeMin { get; set; }
		[DataMember]
		public string TimeMax { get; set; }
		[DataMember]
		public string Holes { get; set; }
		[DataMember]
		public ExpandRequest Expand { get; set; }
		[DataMember]
		public string Take { get; set; }
		[DataMember]
		public string Skip { get; set; }
		[DataMember]
		public string OrderBy { get; set; }
		[DataMember]
		public string Fields { get; set; }
		[DataMember]
		public string GroupBy { get; set; }
		[DataMember]
		public string MetricCalcs { get; set; }
		[DataMember]
		public bool HotDealsOnly { get; set; }

		// The course app's tee-time API takes these filters under its own query names.
		public string Datemin => DateMin;
		public string Datemax => DateMax;
		public string Pricemin => PriceMin;
		public string Pricemax => PriceMax;
		public string Playercount => Players;
		public string Timemin => TimeMin;
		public string Timemax => TimeMax;
		public string HoleCount => Holes;
		public string Sortby => OrderBy;
		public bool Tradeonly => HotDealsOnly;
		public string Ratetags { get; set; }
		public string Sortdirection { get; set; }
		public string Ratetype { get; set; }
		public string Mode { get; set; }

		/// <summary>
		/// The course app's facility search: no field selection, grouping or metrics, all rates.
		/// </summary>
		public TeeTimesPredicate(string facilityId, string dateMin, string dateMax, string priceMin, string priceMax, string players,
		                         string playerRule, string timeMin, string timeMax, string holes, ExpandRequest expand, string take,
		                         string skip, string orderBy)
			: this(facilityId, dateMin, dateMax, priceMin, priceMax, players, playerRule, timeMin, timeMax, holes, expand, take,
			       skip, orderBy, null, null, null, false)
		{
		}

		public TeeTimesPredicate(string facilityId, string dateMin, string dateMax, string priceMin, string priceMax, string players,
		                         string playerRule, string timeMin, string timeMax, string holes, ExpandRequest expand, string take,
		                         string skip, string orderBy, string fields, string groupBy, string metricCalcs, bool hotDealsOnly)
		{
			FacilityId = facilityId;
			DateMin = dateMin;
			DateMax = dateMax;
			PriceMin = priceMin;
			PriceMax = priceMax;
			Players = players;
			PlayerRule = playerRule;
			TimeMin = timeMin;
			TimeMax = timeMax;
			Holes = holes;
			Expand = expand;
			Take = take;
			Skip = skip;
			OrderBy = orderBy;
			Fields = fields;
			GroupBy = groupBy;
			MetricCalcs = metricCalcs;
			HotDealsOnly = hotDealsOnly;
		}
	}
}
