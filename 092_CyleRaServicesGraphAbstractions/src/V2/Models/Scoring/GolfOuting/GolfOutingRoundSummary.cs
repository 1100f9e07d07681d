/*
 * Adds counts to the round base for tee groups, active players, side games, and players still
 * waiting for a tee group. It also flags whether the round has challenges.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public class GolfOutingRoundSummary : GolfOutingRoundBase
    {
        [DataMember]
        public int NumberOfTeeGroups { get; set; }

        [DataMember]
        public int NumberOfActivePlayers { get; set; }

        [DataMember]
        public int NumberOfSideGames { get; set; }

        [DataMember]
        public bool HasChallenges { get; set; }

        /// <summary>
        /// This counts players with no tee group yet, so it is 0 once everyone has been placed.
        /// </summary>
        [DataMember]
        public int NumberOfPlayersPendingTeeGroupAssignment { get; set; }
    }
}
