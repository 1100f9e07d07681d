using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// Ordered from most to least open.
    /// </summary>
    [DataContract]
    public enum CompetitionVisibility
    {
        [EnumMember]
        Public = 1,
        [EnumMember]
        InviteOnly = 2,
        [EnumMember]
        Private = 3
    }
}
