namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search.Params
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the filtering for nine or eighteen hole golf courses.
    /// </summary>
    [DataContract]
    public enum HoleFilter : byte
    {
        /// <summary>
        /// Filter results for nine hole golf courses.
        /// </summary>
        [EnumMember]
        NineHoles = 9,

        /// <summary>
        /// Filter results for eighteen hole golf courses.
        /// </summary>
        [EnumMember]
        EighteenHoles = 18,
    }
}
