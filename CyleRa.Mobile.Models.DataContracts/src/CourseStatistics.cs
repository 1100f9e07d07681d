using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class CourseStatistics
    {
        [DataMember]
        public int? Par { get; set; }

        [DataMember]
        public int? Holes { get; set; }

        [DataMember]
        public int? Yardage { get; set; }

        [DataMember]
        public decimal? Slope { get; set; }

        [DataMember]
        public decimal? Rating { get; set; }
    }
}
