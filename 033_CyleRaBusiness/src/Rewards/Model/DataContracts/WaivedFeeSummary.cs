/*
 * Wraps the waived-fee credit list, which is serialized under the key "Summary", not the property
 * name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Business.Rewards.Model.DataContracts
{
    [DataContract]
    public class WaivedFeeSummary
    {
        [DataMember(Name = "Summary")]
        public List<WaivedFeeCredit> WaivedFeeCreditList { get; set; }
    }
}
