/*
 * Where a score was posted; Unknown is declared last but is 0, so it is the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum ScoreType
    {
        [EnumMember]
        Tournament = 1,

        [EnumMember]
        Home = 2,

        [EnumMember]
        Away = 3,

        [EnumMember]
        Unknown = 0
    }
}
