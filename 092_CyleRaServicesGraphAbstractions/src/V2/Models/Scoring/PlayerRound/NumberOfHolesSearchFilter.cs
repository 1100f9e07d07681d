/*
 * Bit flags in one byte for filtering by hole count; both together make 3.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract, System.Flags]
    public enum NumberOfHolesSearchFilter : byte
    {
        [EnumMember]
        NineHoles = 1,

        [EnumMember]
        EighteenHoles = 2
    }
}
