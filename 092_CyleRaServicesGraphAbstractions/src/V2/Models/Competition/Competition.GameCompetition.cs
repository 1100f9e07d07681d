/*
 * Competition formats as a byte enum; PlayerVsField is its sole member.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum GameCompetition : byte
    {
        [EnumMember]
        PlayerVsField = 1
    }
}
