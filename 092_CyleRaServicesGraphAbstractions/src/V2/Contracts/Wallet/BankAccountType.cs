/*
 * Bank account kinds; Checking is 0 and is therefore the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    [DataContract]
    public enum BankAccountType
    {
        [EnumMember]
        Checking = 0,

        [EnumMember]
        Savings = 1
    }
}
