using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class QuickLinksWebConfig
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public int CheckForLastReservationFromXDaysBack { get; set; }

        [DataMember]
        public int CheckForNextReservationFromXDaysForward { get; set; }

        [DataMember]
        public bool CourseDetailsAdsEnabled { get; set; }

        [DataMember]
        public bool GeoMapFiltersAdsEnabled { get; set; }
    }
}
