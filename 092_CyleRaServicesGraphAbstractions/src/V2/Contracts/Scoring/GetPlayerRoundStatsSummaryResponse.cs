using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    /// <summary>
    /// This models the response for the Round Stats component of the Full Report
    /// </summary>
    /// <remarks>
    /// This will typically be seen on the Summary page as
    /// well as the Standard and Plus view of the Full Report.
    /// </remarks>
    [DataContract]
    public  class GetPlayerRoundStatsSummaryResponse
    {
        /// <summary>
        /// The stats models are referenced by full name because the PlayerRound.Stats namespace is
        /// not imported.
        /// </summary>
        [DataMember]
        public Models.Scoring.PlayerRound.Stats.HoleScoreStats HoleScoreStats { get; set; }
        [DataMember]
        public Models.Scoring.PlayerRound.Stats.RoundAverages RoundAverages { get; set; }
        /// <summary>
        /// Lifetime averages sit beside this round's averages, so both reach the report in one
        /// response.
        /// </summary>
        [DataMember]
        public Models.Scoring.PlayerRound.Stats.RoundLifetimeAverages RoundLifetimeAverages { get; set; }

        /// <summary>
        /// this model is used when a round is recorded at a specific course.
        /// </summary>
        /// <remarks>
        /// For the blurb section of the Full report under QMS.
        /// </remarks>
        [DataMember]
        public Models.Scoring.PlayerRound.Stats.PlayerRoundGolfCourseStats PlayerRoundGolfCourseStats { get; set; }
    }
}
