namespace Cylera.Mobile.Services.Common.Util
{
	using System;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Date time util. Standard class for handling dates and strings. 
	/// </summary>
	public static class DateTimeUtil
	{
		/// <summary>
		/// The date timestamp pattern.
		/// </summary>
		private const string DATE_TIMESTAMP_PATTERN = @"^/Date\((\d+)([+-]\d+)?\)/$";

		/// <summary>
		/// The date timestamp regex.
		/// </summary>
		private static readonly Regex DATE_TIMESTAMP_REGEX = new Regex(DATE_TIMESTAMP_PATTERN);

		/// <summary>
		/// The negative time zone format.
		/// </summary>
		private const string NEGATIVE_TIME_ZONE_FORMAT = @"\-hhmm";
		/// <summary>
		/// The positive time zone format.
		/// </summary>
		private const string POSITIVE_TIME_ZONE_FORMAT = @"\+hhmm";

		/// <summary>
		/// Style enum used to display dates as strings
		/// </summary>
		public enum Style
		{
			Short = 0,
			Medium,
			Long,
			ShortWithYear,
			FullDateTimeAbbrev,
			LocalDateWithTimezoneStyle
		}

		/// <summary>
		/// Froms the millis.
		/// </summary>
		/// <returns>The millis.</returns>
		/// <param name="millis">Millis.</param>
		public static DateTime FromMillis(long millis)
		{
			TimeSpan timeSpan = TimeSpan.FromMilliseconds(millis);
			// Uses Kind Unspecified rather than Utc, and negative millis give dates before 1970.
			return new DateTime(1970, 1, 1) + timeSpan;
		}

		/// <summary>
		/// Parses the date time.
		/// </summary>
		/// <returns>The date time.</returns>
		/// <param name="s">S.</param>
		public static DateTime? ParseDateTime(string s)
		{
			if (String.IsNullOrEmpty(s))
				return null;
			DateTime result;
			// DateTime.TryParse is culture-dependent and is tried before the "/Date(ms±zone)/"
			// form.
			if (DateTime.TryParse(s, out result))
			{
				return result;
			}
			else
			{
				MatchCollection matches = DATE_TIMESTAMP_REGEX.Matches(s);
				if (matches.Count > 0)
				{
					Match match = matches[0];
					long dateInMillis;
					if (long.TryParse(match.Groups[1].Value, out dateInMillis))
					{
						// The optional zone offset captured in group 2 is not applied.
						DateTime dateTime = FromMillis(dateInMillis);
						return dateTime;						
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the date time string.
		/// </summary>
		/// <returns>The date time string.</returns>
		/// <param name="date">Date.</param>
		/// <param name="style">Style.</param>
		/// <param name="useRelativeDateText">If set to <c>true</c> use relative date text.</param>
		/// <param name="omitDateWhenUsingRelativeDateText">If set to <c>true</c> omit date when using relative date text.</param>
		public static string GetDateTimeString(this DateTime date, Style style = Style.Short, bool useRelativeDateText = true,
			bool omitDateWhenUsingRelativeDateText = false)
		{
			// Full date and time styles show the moment itself, never a relative day.
			switch (style)
			{
				case Style.FullDateTimeAbbrev:
					return String.Format("{0:ddd, MMM d, yyyy h:mm tt}", date);
				case Style.LocalDateWithTimezoneStyle:
					var local = date.ToLocalTime();
					return String.Format("{0:MMM d, yyyy} ({1})", local,
						TimeZoneInfo.Local.IsDaylightSavingTime(local) ? TimeZoneInfo.Local.DaylightName : TimeZoneInfo.Local.StandardName);
			}

			string day = null;

			switch (style)
			{
				case Style.Short:
				case Style.ShortWithYear:
					day = String.Format("{0:ddd}", date);
					break;
				case Style.Medium:
				case Style.Long:
					day = String.Format("{0:dddd}", date);
					break;
			}

			bool includeDateWithRelativeText = false;
			if (useRelativeDateText)
			{
				// Drops the time of day, so later formatting shows only the date.
				date = date.Date;
				DateTime today = DateTime.Today;
				DateTime tomorrow = today.AddDays(1);
				if (date == today)
				{
					day = "Today";
					includeDateWithRelativeText = true;
				}
				else if (date == tomorrow)
				{
					day = "Tomorrow";
					includeDateWithRelativeText = true;
				}
			}

			string dateString = null;

			switch (style)
			{
				case Style.Short:
					dateString = String.Format("{0:MMM d}", date);
					break;
				case Style.ShortWithYear:
					dateString = String.Format("{0:MMM d, yyyy}", date);
					break;
				case Style.Medium:
					dateString = String.Format("{0:MMMM d}", date);
					break;
				case Style.Long:
					dateString = String.Format("{0:MMMM d, yyyy}", date);
					break;
			}

			if (day == null || dateString == null)
			{
				return null;
			}

			string result = day + ", " + dateString;

			// With both flags set, "Today" or "Tomorrow" is returned alone and the date part is
			// omitted.
			if (includeDateWithRelativeText && omitDateWhenUsingRelativeDateText)
			{
				result = day ?? "";
			}

			return result;
		}
	}
}
