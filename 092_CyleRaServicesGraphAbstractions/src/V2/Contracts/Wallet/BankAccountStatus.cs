/*
 * Bank account states; Inactive is 0, so an unset status reads as Inactive.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    [DataContract]
    public enum BankAccountStatus
    {
        [EnumMember]
        Inactive = 0,

        [EnumMember]
        Pending = 1,

        [EnumMember]
        Active = 2
    }
}
