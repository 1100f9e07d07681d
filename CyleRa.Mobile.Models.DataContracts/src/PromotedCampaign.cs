using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A promotion some tee times are eligible for, with the rules that limit it.
    /// </summary>
    [DataContract]
    public class PromotedCampaign
    {
        [DataMember]
        public int CampaignId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string MarketingLabel { get; set; }

        [DataMember]
        public bool IsStackable { get; set; }

        [DataMember]
        public PromoRestriction Restrictions { get; set; }
    }

    [DataContract]
    public class PromoRestriction
    {
        [DataMember]
        public bool LanreDorOnly { get; set; }

        [DataMember]
        public IList<DateTime> BlackoutDays { get; set; }

        [DataMember]
        public IList<DateTimePeriod> ValidTimePeriods { get; set; }

        [DataMember]
        public DateTimePeriod TeetimeDatePeriod { get; set; }
    }

    [DataContract]
    public class DateTimePeriod
    {
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }
    }
}
