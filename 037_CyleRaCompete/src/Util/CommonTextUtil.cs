using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyleRa.Compete.Util
{
    /// <summary>
    /// Name text helpers: full names from parts and back, initials and short names.
    /// </summary>
    public static class CommonTextUtil
    {
        /// <summary>
        /// Joins the non-empty parts with a space; null when both are empty.
        /// </summary>
        public static string GetName(string firstName, string lastName)
        {
            var name = $"{firstName?.Trim()} {lastName?.Trim()}".Trim();
            return string.IsNullOrEmpty(name) ? null : name;
        }

        /// <summary>
        /// The first word is the first name, the rest is the last name.
        /// </summary>
        public static void GetNames(string fullName, out string firstName, out string lastName)
        {
            var parts = DeleteExtraSpaces(fullName)?.Split(' ');
            firstName = parts?.FirstOrDefault();
            lastName = parts != null && parts.Length > 1 ? string.Join(" ", parts.Skip(1)) : null;
        }

        public static string DeleteExtraSpaces(string text)
        {
            if (text is null) return null;

            return Regex.Replace(text.Trim(), @"\s+", " ");
        }

        public static string Capitalize(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            return text.Substring(0, 1).ToUpper(CultureInfo.CurrentCulture) + text.Substring(1);
        }

        /// <summary>
        /// "Xa Yb Zc" gives "Xa Y.": the first word and the initial of the second.
        /// </summary>
        public static string GetShortName(this string name)
        {
            var parts = DeleteExtraSpaces(name)?.Split(' ');
            if (parts == null || parts.Length == 0 || parts[0].Length == 0) return null;
            if (parts.Length == 1) return Capitalize(parts[0]);

            return $"{Capitalize(parts[0])} {parts[1].Substring(0, 1).ToUpper()}.";
        }

        /// <summary>
        /// The upper-case first letters of the first and last words: "Xa Yb Zc" gives "XZ".
        /// </summary>
        public static string Initials(this string name)
        {
            var parts = DeleteExtraSpaces(name)?.Split(' ').Where(x => x.Length > 0).ToList();
            if (parts == null || parts.Count == 0) return null;

            var initials = parts[0].Substring(0, 1);
            if (parts.Count > 1)
            {
                initials += parts[parts.Count - 1].Substring(0, 1);
            }

            return initials.ToUpper();
        }
    }
}
