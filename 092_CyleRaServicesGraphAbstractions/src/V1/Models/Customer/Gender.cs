using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    /// <summary>
    /// Undefined = 0 is what an unset field deserialises to.
    /// </summary>
    [DataContract]
    public enum Gender
    {
        [EnumMember]
        Undefined = 0,

        [EnumMember]
        Male = 1,

        [EnumMember]
        Female = 2,

        // Names the app uses for the members above.
        [EnumMember]
        NotSpecified = Undefined,
        [EnumMember]
        Men = Male
    }
}
