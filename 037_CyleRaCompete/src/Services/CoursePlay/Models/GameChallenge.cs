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
    }
}
