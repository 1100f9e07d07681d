/*
 * Handicap treatment for a competition, stored in one byte, numbered from 1.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum HandicapSetting : byte
    {
        [EnumMember]
        Gross = 1,
        [EnumMember]
        USGAWithPar = 2
    }
}
