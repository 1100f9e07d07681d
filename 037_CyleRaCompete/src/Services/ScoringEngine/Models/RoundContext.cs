using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// A model combining related models of a round and the players in it.
    /// </summary>
    [DataContract]
    public class RoundContext
    {
        /// <summary>
        /// Gets or sets the golf course.
        /// </summary>
        /// <value>
        /// The golf course.
        /// </value>
        [DataMember]
        public GolfCourse GolfCourse { get; set; }

        /// <summary>
        /// Collection of  features on each hole.
        /// </summary>
        [DataMember]
        public HoleFeatures HoleFeatures { get; set; }

        /// <summary>
        /// Gets or sets the players round for the round.
        /// </summary>
        /// <value>
        /// The player round.
        /// </value>
        [DataMember]
        public PlayerRounds PlayerRounds { get; set; }

        /// <summary>
        /// Gets or sets the side games for the round.
        /// </summary>
        /// <value>
        /// The side games.
        /// </value>
        [DataMember]
        public IList<CasualPlaySideGameDetail> SideGames { get; set; }

        /// <summary>
        /// Gets or sets the challenges for the round.
        /// </summary>
        /// <value>
        /// The challenges for the round.
        /// </value>
        [DataMember]
        public IList<Challenge> Challenges { get; set; }

        /// <summary>
        /// Gets or sets the competition, if it exists, for the round.
        /// </summary>
        /// <value>
        /// The competition.
        /// </value>
        [DataMember]
        public CompetitionDetail Competition { get; set; }
    }
}
