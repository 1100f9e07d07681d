/*
 * Records a screen view: an analytics event with an optional screen name and class, each left null
 * when omitted, plus the base timestamp.
 */
using System.Runtime.Serialization;

namespace CyleRa.Business.Events
{
    [DataContract]
    public class ScreenAnalyticsEvent : AnalyticsEvent
    {
        [DataMember]
        public string ScreenName { get; set; }
        [DataMember]
        public string ScreenClass { get; set; }

        public ScreenAnalyticsEvent(string screenName = null, string screenClass = null)
        {
            ScreenName = screenName;
            ScreenClass = screenClass;
        }
    }
}
