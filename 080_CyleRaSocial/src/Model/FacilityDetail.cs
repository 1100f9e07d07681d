/*
 * A data contract for a facility, giving its id, address, images, name, rating summary and time
 * zone offset.
 */
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Social.Model
{
    [DataContract]
    public class FacilityDetail 
    {
        #region auto-generated properties
        /// <summary>
        /// The wire name is "FacilityID" while the property is Id; the Name arguments keep the two
        /// apart, so renaming a property does not change the contract.
        /// </summary>
        [DataMember(Name = "FacilityID")]
        public int Id {get; set;}
        [DataMember(Name = "Address")]
        public Address Address { get; set; }
        [DataMember(Name = "ThumbnailImagePath")]
        public string ThumbnailImagePath { get; set; }
        [DataMember(Name = "FullSizeImagePath")]
        public string FullSizeImagePath { get; set; }
        [DataMember(Name = "Name")]
        public string Name {get; set;}
        [DataMember(Name = "Rating")]
        public RatingSummary Rating { get; set; }
        /// <summary>
        /// The offset is a decimal, so fractional values can round-trip without loss.
        /// </summary>
        [DataMember(Name = "TimeZoneOffset")]
        public decimal TimeZoneOffset {get;set;}
        #endregion
    }
}
