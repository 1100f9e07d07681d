/*
 * Sort keys for off-platform contacts, numbered from 1; this enum carries no Flags attribute.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.OffPlatformContact
{
    [DataContract]
    public enum OffPlatformContactSortField
    {
        [EnumMember]
        FirstName = 1,

        [EnumMember]
        LastName = 2,
    }
}
