/*
 * Switch for custom analytics, plus a session length and a batch interval, both in whole hours and
 * 0 unless set.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
   [DataContract]
    public class CustomAnalyticsConfig 
    {
        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public int SessionDurationInHours { get; set; }

        [DataMember]
        public int BatchIntervalInHours { get; set; }
   }
}
