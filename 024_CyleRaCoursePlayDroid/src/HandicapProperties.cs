/*
 * Converts handicaps to whole tenths for an integer slider, for example 12.3 becomes 123; null
 * stays null.
 */
using System;

namespace CyleRa.CoursePlay.Droid
{
	public class HandicapProperties
	{
		public readonly int Max;
		public readonly int? Current;

		public HandicapProperties(float maxHandicap, double? currentHandicap)
		{
			Max = (int)Math.Round(maxHandicap *10);
			Current = currentHandicap.HasValue
				? (int?)Math.Round(currentHandicap.Value *10)
				: default(int?);
		}
	}
}
