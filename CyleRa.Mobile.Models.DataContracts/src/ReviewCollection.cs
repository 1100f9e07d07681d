using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The reviews of a facility with their named sub-ratings.
    /// </summary>
    [DataContract]
    public class ReviewCollection
    {
        [DataMember]
        public int ProductReviewID { get; set; }

        [DataMember]
        public IList<Review> Reviews { get; set; }

        [DataMember]
        public IList<Subrating> Subratings { get; set; }

        [DataMember]
        public int TotalReviewCount { get; set; }

        [DataMember]
        public decimal AverageRating { get; set; }
    }

    [DataContract]
    public class Review
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public DateTime ReviewDate { get; set; }

        [DataMember]
        public decimal Rating { get; set; }

        [DataMember]
        public string ReviewTitle { get; set; }

        [DataMember]
        public string ReviewText { get; set; }

        [DataMember]
        public DateTime? DateOfPlay { get; set; }

        [DataMember]
        public bool IsRecommended { get; set; }

        [DataMember]
        public bool VerifiedPurchaser { get; set; }
    }

    [DataContract]
    public class Subrating
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public decimal Value { get; set; }
    }
}
