/*
 * Holds the side games of a round as one list of GameChallenge entries.
 */
using System.Collections.Generic;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class GamesChallenges
    {
        public IList<GameChallenge> SideGames { get; set; }
    }
}
