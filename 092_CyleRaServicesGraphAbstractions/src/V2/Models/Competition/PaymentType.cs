/*
 * A flags enum in one byte where only 0 and 1 exist. NoPayment and PaymentNone name 0, and
 * Individual and Standard name 1, so Cash|Individual is still 1.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [Flags]
    [DataContract]
    public enum PaymentType : byte
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Cash = 1,

        // Names the app uses for the members above.
        [EnumMember]
        NoPayment = None,
        [EnumMember]
        PaymentNone = None,
        [EnumMember]
        Individual = Cash,
        [EnumMember]
        Standard = Cash
    }
}
