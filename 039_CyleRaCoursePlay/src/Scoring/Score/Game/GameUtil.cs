/*
 * Golf scoring helpers: one names a hole result from par and strokes, and the other spreads a
 * handicap's extra strokes over holes by their handicap rank.
 */
using System;

namespace CyleRa.CoursePlay.Scoring.Score.Game
{
	public static class GameUtil
	{
		public static StrokeType GetStrokeType(int par, int strokes)
		{
			// The sentinel values are checked before par: -1 means not played, 0 a pickup and 1 a
			// hole in one. An ace on a par 3 is therefore HoleInOne, not Eagle.
			if (strokes == -1)
			{
				return StrokeType.DidNotPlay;
			}
			else if (strokes == 0)
			{
				return StrokeType.Pickup;
			}
			else if (strokes == 1)
			{
				return StrokeType.HoleInOne;
			}
			else if (strokes + 4 == par)
			{
				return StrokeType.Condor;
			}
			else if (strokes + 3 == par)
			{
				return StrokeType.Albatross;
			}
			else if (strokes + 2 == par)
			{
				return StrokeType.Eagle;
			}
			else if (strokes + 1 == par)
			{
				return StrokeType.Birdie;
			}
			else if (strokes == par)
			{
				return StrokeType.Par;
			}
			else if (strokes - 1 == par)
			{
				return StrokeType.Bogey;
			}
			else if (strokes - 2 == par)
			{
				return StrokeType.DoubleBogey;
			}
			else if (strokes - 3 == par)
			{
				return StrokeType.TripleBogey;
			}
			// Four or more over par, or five or more under, ends here.
			return StrokeType.Other;
		}


		public static int GetExtraStrokesForHole(int holeHandicap, int handicap)
		{
			// Every hole gets handicap / 18 strokes, and holes ranked within the remainder get one
			// more. For example, handicap 20 gives one stroke on each hole and a second on holes
			// ranked 1 and 2; handicap 18 leaves a remainder of 0.
			var extraStrokesForEachHole = (int)Math.Floor(handicap / 18d);
			var extraStrokesForFirstHoles = handicap % 18;
			if (holeHandicap <= extraStrokesForFirstHoles)
				extraStrokesForEachHole++;
			return extraStrokesForEachHole;
		}
	}
}
