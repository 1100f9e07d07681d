using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class RatingSummary
    {
        [DataMember]
        public int ProductReviewID { get; set; }

        [DataMember]
        public decimal AverageRating { get; set; }

        [DataMember]
        public int TotalReviewCount { get; set; }

        [DataMember]
        public int TotalRecommended { get; set; }
    }
}
