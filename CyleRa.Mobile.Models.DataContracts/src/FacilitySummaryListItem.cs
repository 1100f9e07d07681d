using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// One facility of a facility-summary search: its tee-time window, price range and ratings.
    /// </summary>
    [DataContract]
    public class FacilitySummaryListItem
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public float Latitude { get; set; }

        [DataMember]
        public float Longitude { get; set; }

        [DataMember]
        public float Distance { get; set; }

        [DataMember]
        public DateTime MinDate { get; set; }

        [DataMember]
        public DateTime MaxDate { get; set; }

        [DataMember]
        public decimal MinPrice { get; set; }

        [DataMember]
        public decimal MaxPrice { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public bool HasHotDeal { get; set; }

        [DataMember]
        public int AvailableTeeTimes { get; set; }

        [DataMember]
        public decimal AverageRating { get; set; }

        [DataMember]
        public int NumberOfReviews { get; set; }

        [DataMember]
        public string FullSizeImagePath { get; set; }

        [DataMember]
        public IList<FacilityTag> FacilityTags { get; set; }

        [DataMember]
        public IList<PromotedCampaign> PromotedCampaigns { get; set; }

        [DataMember]
        public Expandable<CourseStatistics> CourseStatistics { get; set; }
    }
}
