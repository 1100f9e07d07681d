using System.Linq;
using System.Runtime.Serialization;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// A model combining related models about the play in a round.
    /// </summary>
    [DataContract]
    public class RoundGame : RoundContext
    {
        /// <summary>
        /// Gets the primary round.
        /// </summary>
        /// <value>
        /// The primary round.
        /// </value>
        [IgnoreDataMember]
        public GraphApi.Models.PlayerRound PlayerRound => PlayerRounds?.PlayerRound;

        /// <summary>
        /// Gets the other player rounds, not including the Main PlayerRound.
        /// </summary>
        /// <value>
        /// The other rounds.
        /// </value>
        [IgnoreDataMember]
        public System.Collections.Generic.IList<GraphApi.Models.PlayerRound> OtherRounds => PlayerRounds?.OtherRounds;

        /// <summary>
        /// Gets a value indicating whether this instance represents a competition round.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is competition round; otherwise, <c>false</c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsCompetitionRound => Competition != null;

        /// <summary>
        /// Gets a value indicating whether this instance is a round where group scoring should be facilitated
        /// </summary>
        [IgnoreDataMember]
        public bool IsGroupScoringRound => PlayerRound?.IsGroupScoring() ?? false;

        /// <summary>
        /// Gets or sets the golf outing round this round is played in, if any.
        /// </summary>
        [DataMember]
        public GolfOutingRoundDetail GolfOutingRound { get; set; }

        /// <summary>
        /// Gets the round's tee groups, one for each tee group of its player rounds (a round
        /// without tee groups is one group), in group order.
        /// </summary>
        [IgnoreDataMember]
        public System.Collections.Generic.IList<GolfOutingRoundTeeGroup> TeeGroups => PlayerRounds?.AllRounds?
            .GroupBy(x => (int)(x.TeeGroupId ?? 0))
            .OrderBy(x => x.Key)
            .Select(x => new GolfOutingRoundTeeGroup
            {
                TeeGroupId = x.Key,
                GolfOutingRoundId = GolfOutingRound?.GolfOutingRoundId ?? 0,
                Players = x.Select(y => new GolfOutingRoundPlayer
                {
                    PlayerRoundId = y.PlayerRoundId,
                    TeeGroupId = x.Key
                }).ToList()
            })
            .ToList();
    }
}
