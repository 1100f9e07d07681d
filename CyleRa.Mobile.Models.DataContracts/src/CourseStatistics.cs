using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class CourseStatistics
    {
        [DataMember]
        public byte? Par { get; set; }

        [DataMember]
        public byte? Holes { get; set; }

        [DataMember]
        public short? Yardage { get; set; }

        [DataMember]
        public int? Slope { get; set; }

        [DataMember]
        public decimal? Rating { get; set; }
    }
}
