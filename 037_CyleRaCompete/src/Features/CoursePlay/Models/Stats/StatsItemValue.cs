/*
 * Holds one labelled statistic twice: as preformatted display text and as the typed raw value, for
 * example "-" alongside 0.
 */
using System;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
	public class StatsItemValue<T>
	{
		public String Label { get; protected set; }
		public String TextValue { get; protected set; }
		public T Value { get; protected set; }

		public StatsItemValue(String label, String textValue, T value)
		{
			this.Label = label;
			this.TextValue = textValue;
			this.Value = value;
		}
	}
}
