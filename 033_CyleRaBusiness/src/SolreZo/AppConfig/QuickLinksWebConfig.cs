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

        [DataMember]
        public string MoreMenuAdSectionDataPath { get; set; }

        [DataMember]
        public int? MoreMenuAdSectionHeight { get; set; }

        [DataMember]
        public string CourseDetailsAdSectionDataPath { get; set; }

        [DataMember]
        public int? CourseDetailsAdSectionHeight { get; set; }

        [DataMember]
        public string CourseFiltersAdSectionDataPath { get; set; }

        [DataMember]
        public int? CourseFiltersAdSectionHeight { get; set; }

        [DataMember]
        public string GeoMapFiltersAdSectionDataPath { get; set; }

        [DataMember]
        public int? GeoMapFiltersAdSectionHeight { get; set; }
    }
}
