using System.Runtime.Serialization;
using CyleRa.Compete.Services.ScoringEngine.Util;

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
    }
}
