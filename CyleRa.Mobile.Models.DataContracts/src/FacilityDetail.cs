using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A facility with its description, contact, images and tags.
    /// </summary>
    [DataContract]
    public class FacilityDetail : Facility
    {
        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Information { get; set; }

        [DataMember]
        public string FullSizeImagePath { get; set; }

        [DataMember]
        public string ThumbnailImagePath { get; set; }

        [DataMember]
        public GolfRange GolfRange { get; set; }

        [DataMember]
        public IList<FacilityTag> FacilityTags { get; set; }

        [DataMember]
        public decimal TimeZoneOffset { get; set; }
    }
}
