/*
 * Extension helpers that turn profile, location, address and reservation data into display
 * strings. They join city and state, apply title or upper casing, derive initials from a full
 * name, form possessives and format dates. When given null, the ProfileBase and Location helpers
 * fall back to an empty string, null or "-" instead of throwing.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Cylera.Social.Model;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Social.ViewModels.Utils
{
	public static class FormattedTextHelper
	{
		public static string FormatLocation(this Cylera.Social.Model.Location item)
		{
			var city = FormatCity(item);
			var state = FormatState(item);

			// Joins whichever parts exist. For example, "austin" and "tx" give "Austin, TX", a
			// state alone gives just the state, and neither gives "-".
			if (city != null && state != null)
				return city + ", " + state;

			if (city == null && state != null)
				return state ?? "";

			if (city != null && state == null)
				return city ?? "";

			return "-";
		}

		public static string FormatLocation(this Address item)
		{
			// Null parts format as empty. ToTitleCase leaves all-caps words such as "TX" unchanged
			// and recases lower- or mixed-case words.
			return string.Format("{0}, {1}, {2} {3}", item.Line1, item.City, item.StateProvinceCode, item.PostalCode)
				.ToTitleCase();
		}

		public static string FormatState(this Cylera.Social.Model.Location item)
		{
			var state = item?.State?.Trim();
			if (!string.IsNullOrWhiteSpace(state))
			{
				// Longer names are title-cased and short codes are uppercased, so "texas" becomes
				// "Texas" and "tx" becomes "TX".
				if (state.Length > 2)
					return state.ToTitleCase();
				return state.ToUpper();
			}

			return null;
		}

		public static string FormatCity(this Cylera.Social.Model.Location item)
		{
			var city = item?.City?.Trim();
			if (!string.IsNullOrWhiteSpace(city))
				return city.ToTitleCase();
			return null;
		}
		
		public static string FormatFullName(this ProfileBase item, bool justName = false)
		{
			var firstName = item?.FirstName ?? string.Empty;
			// justName drops the last name, and Trim removes the separating space when either part
			// is empty.
			var lastName = justName ? string.Empty : (item?.LastName ?? string.Empty);
			var fullName = $"{firstName} {lastName}".Trim();
			return UppercaseFirst(fullName);
		}
		
		public static string FormatNameInitials(this ProfileBase item)
		{
			var firstName = item?.FirstName?.Trim() ?? string.Empty;
			var lastName = item?.LastName?.Trim() ?? string.Empty;
			firstName = firstName.Length > 0 ? firstName[0].ToString() : string.Empty;
			lastName = lastName.Length > 0 ? lastName[0].ToString() : string.Empty;
			return $"{firstName}{lastName}".Trim().ToUpperInvariant();
		}
		public static string FormatNameInitials(this string fullname)
		{
			var initials = Regex.Replace(fullname, @"[\p{P}\p{S}\p{C}\p{N}]+", "");
			initials = Regex.Replace(initials, @"\p{Z}+", " ");
			initials = Regex.Replace(initials.Trim(), @"\s+(?:[JS]R|I{1,3}|I[VX]|VI{0,3})$", "", RegexOptions.IgnoreCase);
			initials = Regex.Replace(initials, @"^(\p{L})[^\s]*(?:\s+(?:\p{L}+\s+(?=\p{L}))?(?:(\p{L})\p{L}*)?)?$", "$1$2").Trim();
			if (initials.Length > 2)
				initials = initials.Substring(0,2);
			return initials.ToUpperInvariant();
		}

		public static string FormatName(this ProfileBase item)
		{
			var fullName = item?.Name?.Trim() ?? string.Empty;
			return UppercaseFirst(fullName);
		}
		
		public static string UppercaseFirst(this string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			return char.ToUpper(s[0]) + s.Substring(1);
		}
		
		public static string ToTitleCase(this string s)
		{
			return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(s);
		}

		public static string ToPossessive(this string text)
		{
			// Names ending in s, in any case, take only an apostrophe: "James" becomes "James'"
			// and "Ann" becomes "Ann's".
			if (!text.EndsWith("s", StringComparison.InvariantCultureIgnoreCase))
				return text += "'s";

			return text += "'";
		}

		public static ProfileRelationshipType? RelationshipType(this ProfileDetails item)
		{
			return null;
		}
		
		public static string FormatCustomReservationInviteDetail(this ReservationInviteDetail reservationInvite)
		{
			// Formats with the current culture, for example "Saturday, Jun 07 at 3:05 PM". Returns
			// null when there is no reservation detail.
			return (reservationInvite?.ReservationDetail == null)
				? (string)null
				: $"{reservationInvite.ReservationDetail.Time:dddd, MMM dd} at {reservationInvite.ReservationDetail.Time:h:mm tt}";
		}

		public static DateTimeOffset ConvertDateTimeFromOffset(DateTime date, double hourOffset)
		{
			// The constructor takes its offset from date.Kind: zero for Utc, the local offset
			// otherwise. AddHours then moves the clock time but keeps that offset, so 10:00 +02:00
			// with 3 gives 13:00 +02:00.
			return new DateTimeOffset(date).AddHours(hourOffset);
		}
		
	}
}
