/*
 * Tags the kind of a discount amount; Unknown is zero, so an unset value reads as Unknown.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public enum AmountType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Coupon = 1,

        [EnumMember]
        Prorate = 2
    }
}
