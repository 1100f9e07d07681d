/*
 * Detail view of a side game that adds its stages, each with its own order and per-hole scoring
 * settings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class CasualPlaySideGameDetail : CasualPlaySideGameBase
    {
        [DataMember]
        public List<CasualPlaySideGameStage> Stages { get; set; }
    }
}
