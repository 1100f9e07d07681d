using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    /// <summary>
    /// One side game: its format, icon and the stages it is played in.
    /// </summary>
    public class GameChallenge
    {
        public string Name { get; set; }
        public GameFormat GameFormat { get; set; }
        public string GameIconUrl { get; set; }
        public IList<GameStage> GameStages { get; set; }

        /// <summary>
        /// The settled results of the game's challenges (who won and owes what), which the payouts
        /// list shows.
        /// </summary>
        public IList<CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges.ChallengeResult> ChallengeResults { get; set; }
    }
}
