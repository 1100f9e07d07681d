using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// Has no 0 member, so always set it explicitly.
    /// </summary>
    [DataContract]
    public enum CompetitionSearchability : byte
    {
        [DataMember]
        SearchEnabled = 1,
        [DataMember]
        SearchDisabled = 2
    }
}
