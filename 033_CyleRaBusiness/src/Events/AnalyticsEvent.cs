/*
 * Base for DataContract-serialized analytics events; each is stamped with the local time when it
 * is constructed.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Business.Events
{
    [DataContract]
    public abstract class AnalyticsEvent
    {
        [DataMember]
        public DateTime EventDatetime { get; set; }
    
        public AnalyticsEvent()
        {
            EventDatetime = DateTime.Now;
        }
    }
}
