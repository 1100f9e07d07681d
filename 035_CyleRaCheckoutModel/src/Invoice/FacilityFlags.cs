/*
 * Facility traits packed into a long, with each named member set to its own single bit from 1 to
 * 16. Members can be combined with bitwise OR and tested with HasFlag, and None, which is zero,
 * means no trait is set.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    [Flags]
    public enum FacilityFlags : long
    {
        [EnumMember]
        None = 0L,

        [EnumMember]
        IsReservationRestricted = 1L << 0,

        [EnumMember]
        HasMembershipDiscount = 1L << 1,

        [EnumMember]
        IsG1 = 1L << 2,

        [EnumMember]
        IsScheduledPaymentEnabled = 1L << 3,

        [EnumMember]
        IsNewClient = 1L << 4
    }
}
