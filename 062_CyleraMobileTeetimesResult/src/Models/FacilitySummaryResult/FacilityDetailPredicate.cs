using System;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult
{
	/// <summary>
	/// Use the Facility Detail Predicate to help specify the Facility Detail object returned, including id of the facility, expand configuration, and field types.
	/// </summary>
	[DataContract]
	public class FacilityDetailPredicate
	{
        /// <summary>
        /// Gets or sets the FacilityId property.
        /// </summary>
        [DataMember]
        public int Facilityid { get; set; }

        /// <summary>
        /// Gets or sets the Expand property.
        /// </summary>
        [DataMember]
        public ExpandRequest Expand { get; set; }

        /// <summary>
        /// Gets or sets the comma delimited values of Fields. Each field represents an attribute in Facility Detail.
        /// </summary>
        [DataMember]
        public string Fields { get; set; }

		/// <summary>
		/// Constructor for FacilityDetailPredicate and setting properties.
		/// </summary>
		/// <param name="facilityid">The Id of the facility</param>
		/// <param name="expand">The expand object for the parameters that will be returned. Expand will include contact info, address, rating summary, facility tags, and more when the FacilityDetail object is returned.</param>
		/// <param name="fields">The fields parameter is a comma delimited string of parameters that can be used to filter the result, and will control what parameters are returned when FacilityDetail is returned.</param>
		public FacilityDetailPredicate(int facilityid, 
		                              ExpandRequest expand,  
		                              string fields)
		{
            // The facility id is an int here, while TeetimeSoldPredicate carries it as a string.
            // Callers converting between the two must format or parse it themselves.
            this.Facilityid = facilityid;
            // Expand is stored by reference and may be null. This constructor applies no default
            // for it.
            this.Expand = expand;
            this.Fields = fields;
		}
	}
}
