using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.Competitions.Models
{
    /// <summary>
    /// Competition metadata with extra data for UI.
    /// </summary>
    public class CompetitionMetadata
    {
        /// <summary>
        /// The full competition.
        /// </summary>
        public CompetitionDetail Competition { get; set; }

        /// <summary>
        /// The full golf course specified in the competition.
        /// </summary>
        public GolfCourseDetail GolfCourse { get; set; }

        /// <summary>
        /// The round of the competition that this object represents.
        /// </summary>
        public CompetitionRound Round { get; set; }

        /// <summary>
        /// The division of the competition round that this object represents.
        /// </summary>
        public CompetitionDivisionSummary Division { get; set; }

        /// <summary>
        /// The summary for the current competition division containing the scores and standings.
        /// </summary>
        public CompetitionDivisionScoreSummary DivisionSummary { get; set; }

        /// <summary>
        /// The entry relevant to the current user if one exists.
        /// </summary>
        public CompetitionDivisionEntry CurrentUserEntry { get; set; }

        /// <summary>
        /// The round entry containing the specified player's current score.
        /// </summary>
        public CompetitionDivisionEntryPlayerRound CurrentUserPlayerRound { get; set; }

        /// <summary>
        /// [Optional] A partial list of other competitions entries.
        /// </summary>
        public IList<CompetitionDivisionEntry> OtherEntries { get; set; }
    }
}
