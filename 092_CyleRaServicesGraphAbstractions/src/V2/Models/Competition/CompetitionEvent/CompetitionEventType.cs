/*
 * Kinds of competition event, numbered 1 to 3, so 0 matches none of them.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionEvent
{
    [DataContract]
    public enum CompetitionEventType
    {
        [EnumMember] Updated = 1,
        [EnumMember] Cancelled = 2,
        [EnumMember] Awarded = 3
    }
}
