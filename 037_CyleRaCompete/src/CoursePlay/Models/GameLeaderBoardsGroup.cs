/*
 * A view group of game leaderboard items that adds nothing to its base group.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.CoursePlay.Models
{
    public class GameLeaderBoardsGroup : ViewGroup<GameLeaderBoardItem>
    {
        public GameLeaderBoardsGroup()
        {
        }
    }
}
