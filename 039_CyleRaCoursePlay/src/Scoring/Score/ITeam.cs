/*
 * Exposes a team as an int id and a list of IPlayer members.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public interface ITeam
    {
        int Id { get; }

        IList<IPlayer> Players { get; }
    }
}
