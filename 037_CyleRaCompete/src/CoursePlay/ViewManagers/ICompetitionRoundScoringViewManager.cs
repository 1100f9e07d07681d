/*
 * Competition round scoring view that adds busy state, visibility and a way to show the
 * leaderboard.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
	public interface ICompetitionRoundScoringViewManager : IRoundScoringViewManager, IBaseViewManager, IProgressViewManager, ILifecycleViewManager
	{
		void ShowLeaderboard();
	}
}
