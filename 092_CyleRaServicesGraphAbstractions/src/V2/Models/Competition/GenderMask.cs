using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// All = 3 has the same bit pattern as Male | Female, so a bitwise check works against it.
    /// </summary>
    [DataContract]
    public enum GenderMask
    {
        [EnumMember]
        Male = 1,
        [EnumMember]
        Female = 2,
        [EnumMember]
        All = 3,

        // Names the app uses for the members above.
        [EnumMember]
        Unisex = All
    }
}
