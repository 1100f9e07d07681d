/*
 * Describes a golf course record keyed by IxraNexId. It holds amenity flags, descriptive text,
 * string arrays of facilities and activities, a build year, and a nested review summary. Every
 * property is a [DataMember], so the whole set serializes together. The bools default to false, so
 * an amenity that was never set reads as unavailable rather than unknown.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class IxraNexInfo 
    {
        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public bool CaddiesAvailable { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DressCode { get; set; }

        [DataMember]
        public bool DrivingRangeAvailable { get; set; }

        [DataMember]
        public string FairwayType { get; set; }

        /// <summary>
        /// This is an array, not a list, and it stays null unless it is assigned. Readers should
        /// expect null as well as an empty array.
        /// </summary>
        [DataMember]
        public string[] FoodAndBeverage { get; set; }

        [DataMember]
        public bool GolfSchoolAvailable { get; set; }

        [DataMember]
        public string GolfSeason { get; set; }

        [DataMember]
        public string GreenType { get; set; }

        [DataMember]
        public int IxraNexId { get; set; }

        [DataMember]
        public bool MetalSpikesAllowed { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string[] OtherActivities { get; set; }

        [DataMember]
        public string[] OtherFacilities { get; set; }

        [DataMember]
        public string[] OtherSports { get; set; }

        [DataMember]
        public bool PitchingChippingAvailable { get; set; }

        [DataMember]
        public bool PuttingGreenAvailable { get; set; }

        [DataMember]
        public bool RentalCartsAvailable { get; set; }

        [DataMember]
        public bool RentalClubsAvailable { get; set; }

        [DataMember]
        public string ShortName { get; set; }

        [DataMember]
        public string Style { get; set; }

        [DataMember]
        public bool TeachingProAvailable { get; set; }

        /// <summary>
        /// ThumbnailId is nullable, and ThumbnailUrl is a separate string. Each can be present
        /// without the other.
        /// </summary>
        [DataMember]
        public int? ThumbnailId { get; set; }

        [DataMember]
        public string ThumbnailUrl { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Website { get; set; }

        /// <summary>
        /// A short holds the year as a whole number. If it is never set, it reads 0 rather than
        /// null.
        /// </summary>
        [DataMember]
        public short YearBuilt { get; set; }

        /// <summary>
        /// This nested contract serializes inside the course record, and it is null unless it is
        /// assigned.
        /// </summary>
        [DataMember]
        public IxraNexReviewSummary ReviewSummary { get; set; }
    }
}
