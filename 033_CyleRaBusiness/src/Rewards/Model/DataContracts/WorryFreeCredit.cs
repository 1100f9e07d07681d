/*
 * Data contract for a credit count with its expiry and id. The keys are identical to the property
 * names.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Business.Rewards.Model.DataContracts
{
    [DataContract()]
    public class WorryFreeCredit
    {
        [DataMember(Name = "Credits")]
        public int Credits { get; set; }
        [DataMember(Name = "ExpiresOn")]
        public DateTime ExpiresOn { get; set; }
        [DataMember(Name = "Id")]
        public int Id { get; set; }
    }
}
