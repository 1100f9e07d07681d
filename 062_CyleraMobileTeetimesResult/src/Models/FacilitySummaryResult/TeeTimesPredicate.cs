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
