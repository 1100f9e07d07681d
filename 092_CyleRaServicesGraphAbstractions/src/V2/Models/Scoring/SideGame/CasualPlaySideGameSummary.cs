/*
 * Summary view of a side game that carries only stage names, in a dictionary keyed by int, instead
 * of full stages.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class CasualPlaySideGameSummary : CasualPlaySideGameBase
    {
        [DataMember]
        public Dictionary<int, string> StageNames { get; set; }
    }
}
