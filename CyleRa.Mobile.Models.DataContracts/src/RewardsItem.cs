using System;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A reward the customer earned: a code worth an amount off, until it expires or is used.
    /// </summary>
    [DataContract]
    public class RewardsItem
    {
        [DataMember]
        public string RewardCode { get; set; }

        [DataMember]
        public string RewardName { get; set; }

        [DataMember]
        public float Value { get; set; }

        [DataMember]
        public DateTime? IssueDate { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public bool WasUsed { get; set; }
    }
}
