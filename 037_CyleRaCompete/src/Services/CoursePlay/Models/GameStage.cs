/*
 * A display model for one stage of a side game: its name and description, the optional amount at
 * stake and its status, and the leaderboard entries listed under it.
 */
using System.Collections.Generic;
using Golf.Abstractions.Models.Money;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class GameStage
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Money? ChallengeAmount { get; set; }
        public ChallengeStatus? ChallengeStatus { get; set; }
        public IList<IndividualLeaderBoardEntryBase> LeaderBoardEntries { get; set; }
    }
}
