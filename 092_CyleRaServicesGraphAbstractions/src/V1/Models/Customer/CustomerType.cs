using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    /// <summary>
    /// Has no member with value 0, so an unset field does not map to a named type.
    /// </summary>
    [DataContract]
    public enum CustomerType
    {
        [EnumMember]
        Customer = 1,
        [EnumMember]
        Guest = 2,

        // Names the app uses for the members above.
        [EnumMember]
        Member = Customer
    }
}
