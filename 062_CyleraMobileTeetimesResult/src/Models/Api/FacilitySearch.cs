/*
 * Holds one facility from a search result as a serialization model: its identity, location,
 * contact details, images, tags, perks and product access. Each property carries an explicit
 * DataMember name, so renaming a property does not change the name it is read and written under.
 * Most wire names match their property names. The exceptions are noted where they occur.
 */
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
	/// <summary>
	/// Fields of facility search result. This class differs from <see cref="CyleRa.Mobile.Models.DataContracts.FacilitySummary"/> 
	/// in that it has no availability summary object in its fields.
	/// </summary>
    public class FacilitySearch
    {

		/// <summary>
		/// Declared apart from the other members, before the nested type, but serialized the same
		/// way under the name "Distance".
		/// </summary>
		[DataMember(Name = "Distance")]
		public double Distance { get; set; }

        /// <summary>
        /// Nested contract for one entry of ProductAccessCollectionList, pairing a product id with
        /// its name. Code outside this class refers to it as
        /// FacilitySearch.ProductAccessCollection.
        /// </summary>
        [DataContract]
        public class ProductAccessCollection 
        {
            [DataMember(Name = "ProductID")]
            public int ProductID { get; set; }

            [DataMember(Name = "ProductName")]
            public string ProductName { get; set; }
        }

        [DataMember(Name = "ID")]
        public int ID { get; set; }

        [DataMember(Name = "Latitude")]
        public double Latitude { get; set; }
        
        [DataMember(Name = "Longitude")]
        public double Longitude { get; set; }
        
        [DataMember(Name = "Name")] 
        public string Name { get; set; }
        
        /// <summary>
        /// The rating summary arrives wrapped in Expandable rather than as a bare RatingSummary.
        /// </summary>
        [DataMember(Name = "RatingSummary")] 
        public Expandable<RatingSummary> RatingSummary { get; set; }
        
        [DataMember(Name = "WeightRanking")] 
        public double WeightRanking {get;set;}
        
        /// <summary>
        /// The property name differs from the wire name: this property reads and writes the
        /// "Address" member.
        /// </summary>
        [DataMember(Name = "Address")] 
        public Address FacilityAddress { get; set; }
        
        [DataMember(Name = "CurrencyCode")] 
        public string CurrencyCode {get;set;}
        
        [DataMember(Name = "Description")] 
        public string Description { get; set; }
        
        [DataMember(Name = "EmailAddress")] 
        public string EmailAddress { get; set; }
        
        [DataMember(Name = "FacilityFlags")] 
        public int FacilityFlags {get;set;}
        
        [DataMember(Name = "FacilityTags")] 
        public IList<CyleRa.Mobile.Models.DataContracts.FacilityTag> FacilityTags { get; set; }
        
        [DataMember(Name = "FullSizeImagePath")] 
        public string FullSizeImagePath {get;set;}
        
        /// <summary>
        /// GiftThisCourseUrl and PromotedCampaigns are typed as object, so their content has no
        /// fixed shape here. Callers have to check the runtime type before using them.
        /// </summary>
        [DataMember(Name = "GiftThisCourseUrl")] 
        public object GiftThisCourseUrl {get;set;}
        
        [DataMember(Name = "GolfRange")] 
        public int GolfRange {get;set;}
        
        [DataMember(Name = "Information")] 
        public string Information {get;set;}
        
        [DataMember(Name = "IsActive")] 
        public bool IsActive {get;set;}
        
        [DataMember(Name = "IsMultiCourse")] 
        public bool IsMultiCourse {get;set;}
        
        [DataMember(Name = "Perks")] 
        public IList<Perk> Perks {get;set;}
        
        [DataMember(Name = "PhoneNumber")] 
        public string PhoneNumber {get;set;}
        
        /// <summary>
        /// The wire name is "ProductAccessCollection". The property cannot take that name itself,
        /// because C# does not allow a member to share a name with the nested type in the same
        /// class.
        /// </summary>
        [DataMember(Name = "ProductAccessCollection")] 
        public IList<ProductAccessCollection > ProductAccessCollectionList {get;set;}
        
        [DataMember(Name = "PromotedCampaigns")] 
        public object PromotedCampaigns {get;set;}
        
        [DataMember(Name = "Tags")] 
        public IList<string> Tags {get;set;}
        
        [DataMember(Name = "TeeTimePolicy")] 
        public string TeeTimePolicy {get;set;}
        
        [DataMember(Name = "ThumbnailImagePath")] 
        public string ThumbnailImagePath {get;set;}
        
        /// <summary>
        /// TimeZoneOffset is a double, so it can carry offsets that are not whole numbers.
        /// </summary>
        [DataMember(Name = "TimeZoneOffset")] 
        public double TimeZoneOffset {get;set;}
        
        [DataMember(Name = "WebsiteAddress")] 
        public string WebsiteAddress {get;set;}
    }
}
