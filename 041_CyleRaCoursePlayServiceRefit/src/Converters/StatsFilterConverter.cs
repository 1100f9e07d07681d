/*
 * Maps stats query values to and from their string wire forms: a user filter becomes a prefixed
 * user id, and a stats scope becomes one of three fixed tokens.
 */
using CyleRa.CoursePlay.DataAnalysis;
using CyleRa.CoursePlay.Service.Refit.Converters;
using System;

namespace CyleRa.CoursePlay.Service.Refit.Converters
{
	public class StatsFilterConverter : StringStatsEnumConverter<StatsFilter>
	{
		public const string UserIdPrefix = "userId:eq:";

		public override string Convert(StatsFilter value)
		{
			return $"{UserIdPrefix}{value.UserId}";
		}

		public override StatsFilter Parse(string value)
		{
			// Removes every occurrence of the prefix, so "userId:eq:42" gives 42. Null input stays
			// null, TryParse fails, and the result is null.
			value = value?.Replace(UserIdPrefix, string.Empty);

			return int.TryParse(value, out int userId)
				? new StatsFilter(userId)
				: null;
		}
	}

	public class StatsScopeEnumConverter : StringStatsEnumConverter<StatsScope>
	{
		const string allTime = "allHoles";
		const string last10 = "last10";
		const string last5 = "last5";

		public override string Convert(StatsScope value)
		{
			switch (value)
			{
				case StatsScope.AllTime:
					return allTime;

				case StatsScope.Last10:
					return last10;

				case StatsScope.Last5:
					return last5;
			}

			// An unmatched scope converts to null.
			return default(string);
		}

		public override StatsScope Parse(string value)
		{
			switch (value)
			{
				case allTime:
					return StatsScope.AllTime;

				case last10:
					return StatsScope.Last10;

				case last5:
					return StatsScope.Last5;
			}

			// Unknown or null text parses as AllTime.
			return StatsScope.AllTime;
		}
	}

}
