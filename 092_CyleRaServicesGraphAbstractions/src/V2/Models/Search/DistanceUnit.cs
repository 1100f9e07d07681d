namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the unit of distance.
    /// </summary>
    [DataContract]
    public enum DistanceUnit : byte
    {
        /// <summary>
        /// Represents miles.
        /// </summary>
        [EnumMember]
        Miles = 1,

        /// <summary>
        /// Represents kilometers.
        /// </summary>
        [EnumMember]
        Kilometers = 2,

        // Names the app uses for the members above.
        [EnumMember]
        Mi = Miles
    }
}
