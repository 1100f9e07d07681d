using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// Use the TeetimeSoldPredicate object to help specify the TeeTimeRateSold object returned, including when it was sold, the date and time for the tee time rate, and more.
	/// </summary>
	[DataContract]
	public class TeetimeSoldPredicate
	{
		/// <summary>
		/// Gets or sets the FacilityId property
		/// </summary>
		[DataMember]
		public string FacilityId { get; set; }
		
		/// <summary>
		/// Gets or sets the minimum DateTime property
		/// </summary>
		[DataMember]
		public string DateMin { get; set; } 
		
		/// <summary>
		/// Gets or sets the maximum DateTime property
		/// </summary>
		[DataMember]
		public string DateMax { get; set; } 
		
		/// <summary>
		/// Gets or sets the minimum time property
		/// </summary>
		[DataMember]
		public string TimeMin { get; set; }
		
		/// <summary>
		/// Gets or sets the maximum time property
		/// </summary>
		[DataMember]
		public string TimeMax { get; set; }
		
		/// <summary>
		/// Gets or sets the number of holes property
		/// </summary>
		[DataMember]
		public string NumberOfHoles { get; set; }
		
		/// <summary>
		/// Gets or sets the comma delimited value of Rate Types. A Rate Type represents the publishing type, group size, and if it is a beta option.
		/// </summary>
		[DataMember]
		public string RateTypes { get; set; }
		
		/// <summary>
		/// Gets or sets the comma delimited value of Fields. Each field represents an attribute in Teetime.
		/// </summary>
		[DataMember]
		public string Fields { get; set; }

		/// <summary>
		/// Constructor for TeetimeSoldPredicate and setting properties.
		/// </summary>
		/// <param name="facilityId">The facility Id of the facility from which teetimes are being queried.</param>
		/// <param name="dateMin">The minimum Date/Time of a tee time.</param>
		/// <param name="dateMax">The maximum Date/Time of a tee time.</param>
		/// <param name="timeMin">The minimum Time of a tee time.</param>
		/// <param name="timeMax">The maximum Time of a tee time.</param>
		/// <param name="numberOfHoles">The number of holes of the returned tee times.</param>
		/// <param name="rateTypes">The comma delimited string of rate types to be returned in the tee times.</param>
		/// <param name="fields">The comma delimited string of teetime attributes to be returned.</param>
		public TeetimeSoldPredicate(string facilityId, 
		                         string dateMin, 
		                         string dateMax, 
		                         string timeMin, 
		                        string timeMax, 
		                         string numberOfHoles,
		                        string rateTypes,
		                        string fields)
		{
			// All values are stored exactly as passed, with no parsing, trimming or null checks,
			// so callers must supply strings already in the format the service expects. Null stays
			// null and an empty string stays empty.
			FacilityId = facilityId;
			DateMin = dateMin;
			DateMax = dateMax;
			TimeMin = timeMin;
			TimeMax = timeMax;
			NumberOfHoles = numberOfHoles;
			// RateTypes and Fields are single comma-delimited strings, not lists. A value such as
			// "a,b" reaches the service unchanged, and duplicates or stray commas are not removed
			// here.
			RateTypes = rateTypes;
			Fields = fields;
		}
	}
}
