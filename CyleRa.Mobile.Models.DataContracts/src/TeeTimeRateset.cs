using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The rates of one tee time at one facility; DisplayRate is the one shown first.
    /// </summary>
    [DataContract]
    public class TeeTimeRateset
    {
        [DataMember]
        public long FacilityID { get; set; }

        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public TeeTimeRate DisplayRate { get; set; }

        [DataMember]
        public TeeTimeRate[] Rates { get; set; }

        [DataMember]
        public bool HasMoreRates { get; set; }

        [DataMember]
        public bool HasHotDealRate { get; set; }

        [DataMember]
        public PlayerRule PlayerRule { get; set; }

        [DataMember]
        public IList<int> EligiblePromotedCampaigns { get; set; }
    }
}
