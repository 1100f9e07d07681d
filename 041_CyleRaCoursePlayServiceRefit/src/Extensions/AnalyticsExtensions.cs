/*
 * Gives analytics values a ToStringValue extension that builds a new converter and returns its
 * Convert result, so the text matches the JSON wire form.
 */
using CyleRa.CoursePlay.DataAnalysis;
using CyleRa.CoursePlay.Service.Refit.Converters;

namespace CyleRa.CoursePlay.Service.Refit.Extensions
{
	public static class AnalyticsExtensions
	{
		public static string ToStringValue(this CompleteRoundType type)
		{
			return new CompleteRoundTypeEnumConverter().Convert(type);
		}

		public static string ToStringValue(this StatsScope type)
		{
			return new StatsScopeEnumConverter().Convert(type);
		}

		public static string ToStringValue(this StatsContext type)
		{
			return new StatsContextEnumConverter().Convert(type);
		}

		/// <summary>
		/// A filter becomes "userId:eq:" followed by its user id.
		/// </summary>
		public static string ToStringValue(this StatsFilter type)
		{
			return new StatsFilterConverter().Convert(type);
		}
	}
}
