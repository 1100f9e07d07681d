using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A facility's tee times with the promoted campaigns they may be eligible for.
    /// </summary>
    [DataContract]
    public class TeeTimeCollection
    {
        [DataMember]
        public IList<TeeTimeRateset> TeeTimes { get; set; }

        [DataMember]
        public IList<PromotedCampaign> PromotedCampaigns { get; set; }
    }
}
