/*
 * Holds the state of the pending event batch that is stored in the cache: the session and batch
 * start times as UTC ticks, the first and last event day numbers, the collected records and the
 * facilities clicked in the current session.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Business.Firestore
{
    [DataContract]
    public class PmpLogsBatch
    {
        [DataMember]
        public long SessionId { get; set; }

        [DataMember]
        public string ChannelId { get; set; }

        [DataMember]
        public long BatchId { get; set; }

        [DataMember]
        public long StartFormattedDate { get; set; }

        [DataMember]
        public long EndFormattedDate { get; set; }

        [DataMember]
        public IList<IDictionary<string, string>> Records { get; set; }

        [DataMember]
        public ISet<string> FacilitiesClicks { get; set; }
    }
}
