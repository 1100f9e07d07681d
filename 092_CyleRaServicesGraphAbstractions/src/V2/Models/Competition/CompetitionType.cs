using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// Byte-backed, so any new values must fit within 0 to 255.
    /// </summary>
    [DataContract]
    public enum CompetitionType : byte
    {
        [EnumMember]
        Virtual = 1,
        [EnumMember]
        Standard = 2,

        // Names the app uses for the members above.
        [EnumMember]
        MultiDay = Virtual,
        [EnumMember]
        OneDay = Standard
    }
}
