/*
 * Data contract for one tee-time credit. Every DataMember name equals its property name, so the
 * serialized keys match the property names exactly. A missing key leaves that property at its
 * default, such as false for IsAvailable.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Business.Rewards.Model.DataContracts
{
    [DataContract]
    public class TeeTimeCredit
    {
        [DataMember(Name = "Code")]
        public string Code { get; set; }
        [DataMember(Name = "CodeId")]
        public int CodeId { get; set; }
        [DataMember(Name = "CouponId")]
        public int CouponId { get; set; }
        [DataMember(Name = "ExpirationDate")]
        public DateTime ExpirationDate { get; set; }
        [DataMember(Name = "IsAvailable")]
        public bool IsAvailable { get; set; }
        [DataMember(Name = "PromoTypeId")]
        public int PromoTypeId { get; set; }
        [DataMember(Name = "RedemptionReferenceId")]
        public int RedemptionReferenceId { get; set; }
        [DataMember(Name = "RedemptionTypeId")]
        public int RedemptionTypeId { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
    }
}
