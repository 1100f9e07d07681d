/*
 * Extends PlayerRoundBase with ScoredInProvider, a GPAProvider value recording where the round was
 * scored.
 */
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class PlayerRoundSummary : PlayerRoundBase
    {
        [DataMember]
        public GPAProvider ScoredInProvider { get; set; }
    }

}
