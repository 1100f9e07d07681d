/*
 * Callback for a changed hole score, with a flag saying whether to move to the next hole.
 */
namespace CyleRa.Compete.CoursePlay.ViewManagers
{
	public delegate void HoleScoreChangedHandler(int grossScore, bool selectNextHole);
}
