using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class SearchConfig
    {
        [DataMember]
        public string IxraNexCourseImageUrlTemplate { get; set; }

        [DataMember]
        public int NextDayResultsHour24 { get; set; }
    }
}
