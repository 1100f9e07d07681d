/*
 * Bit flags picking which contact fields a search covers; FirstName|EmailAddress is 5, and all
 * three together make 7.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.OffPlatformContact
{
    [DataContract, System.Flags]
    public enum OffPlatformContactSearchField
    {
        [EnumMember]
        FirstName = 1,

        [EnumMember]
        LastName = 2,

        [EnumMember]
        EmailAddress = 4
    }
}
