using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// Declares which holes a competition uses, with the same numbers as HoleRange.
    /// </summary>
    [DataContract]
    public enum CompetitionHoleType : byte
    {
        [DataMember]
        FrontNine = 1,
        [DataMember]
        BackNine = 2,
        [DataMember]
        Eighteen = 3,
    }
}
