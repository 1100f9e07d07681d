using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
	/// <summary>
    /// Generates the predicate passed to the client's call. 
	/// </summary>
    [DataContract]
    public class FacilitySearchPredicate
    {
		/// <summary>
		/// The facility latitude.
		/// </summary>
		/// <value>The latitude.</value>
		[DataMember]
		public double Latitude { get; set; }
		/// <summary>
		/// The facility longitude.
		/// </summary>
		/// <value>The longitude.</value>
		[DataMember]
		public double Longitude { get; set; }
		/// <summary>
		/// The facilty proximity.
		/// </summary>
		/// <value>The proximity.</value>
		[DataMember]
		public int Proximity { get; set; }
		/// <summary>
		/// The facility tags.
		/// </summary>
		/// <value>The facility tags.</value>
		[DataMember]
		public string FacilityTags { get; set; }
		/// <summary>
		/// Determines which desired expandable complex objects to return
		/// </summary>
		/// <value>The expand request.</value>
		[DataMember]
		public ExpandRequest ExpandRequest { get; set; }
	}
}
