using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A golf facility as search and reservation results carry it.
    /// </summary>
    [DataContract]
    public class Facility
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public double? Latitude { get; set; }

        [DataMember]
        public double? Longitude { get; set; }

        [DataMember]
        public float? Distance { get; set; }

        [DataMember]
        public decimal MinPrice { get; set; }

        [DataMember]
        public Expandable<TeeTimeRateset[]> Ratesets { get; set; }

        [DataMember]
        public Expandable<RatingSummary> RatingSummary { get; set; }

        [DataMember(Name = "CourseStatistics")]
        public Expandable<CourseStatistics> Statistics { get; set; }
    }
}
