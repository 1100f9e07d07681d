/*
 * Data contract for one waived-fee credit. The members have no explicit names, so the property
 * names are the keys. The customer number and subscription id are 64-bit integers.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Business.Rewards.Model.DataContracts
{
    [DataContract]
    public class WaivedFeeCredit
    {
        [DataMember]
        public int CreditId { get; set; }
        [DataMember]
        public int CreditTypeId { get; set; }
        [DataMember]
        public int CurrentCredits { get; set; }
        [DataMember]
        public long CustomerNumber { get; set; }
        [DataMember]
        public long CustomerSubscriptionId { get; set; }
        [DataMember]
        public DateTime ExpiresOn { get; set; }
        [DataMember]
        public int InitialCredits { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
    }
}
