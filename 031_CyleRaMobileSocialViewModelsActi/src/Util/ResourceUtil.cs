/*
 * Builds display strings: facility photo URLs from the Resource templates, title-cased full names,
 * two-letter initials and possessive forms. GetName and ToPossessive supply the names in the
 * activity feed's body text.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util
{
    public static class ResourceUtil
    {
        public static string GetFacilityPhotoUrl(string facilityId)
        {
            var photoUrl = string.Format(Resource.FacilityPhotoUrlFormat, Resource.FacilityPhotoSize, facilityId);
            return photoUrl;
        }

        /// <summary>
        /// ("jANE", "doe") gives "Jane Doe", and a null first name gives just "Doe" because Trim
        /// drops the leading space.
        /// </summary>
        public static string GetName(string firstName, string lastName) => $"{firstName} {lastName}".Trim().ToTitleCase();

        public static string GetNameInitials(this string text)
        {
            // Remove smilies and dingbats
            var regex = @"[\p{P}\p{S}\p{C}\p{N}]+";
            var purifiedText = Regex.Replace(text, regex, "");

            // Change multiple spaces to a single space
            regex = @"\p{Z}+";
            purifiedText = Regex.Replace(purifiedText, regex, " ");

            // Remove any suffix part at the end
            regex = @"\s+(?:[JS]R|I{1,3}|I[VX]|VI{0,3})$";
            purifiedText = Regex.Replace(purifiedText.Trim(), regex, "", RegexOptions.IgnoreCase);

            // Get the initials
            regex = @"^(\p{L})[^\s]*(?:\s+(?:\p{L}+\s+(?=\p{L}))?(?:(\p{L})\p{L}*)?)?$";
            string substitution = @"$1$2";
            // "John Paul Smith" gives "JS", from the first and last words. When the pattern does
            // not match, as with four words, the text stays unchanged and is cut below, so "Ann
            // Marie Lee Ray" gives "AN".
            purifiedText = Regex.Replace(purifiedText, regex, substitution).Trim();

            // Truncate to two "initials"
            if (purifiedText.Length > 2)
            {
                purifiedText = purifiedText.Substring(0, 2);
            }

            // Return the uppercase result
            return purifiedText.ToUpperInvariant();
        }

        public static string ToPossessive(this string text)
        {
            // Checks the ending case-insensitively: "James" becomes "James'" and "Ann" becomes
            // "Ann's".
            return text.EndsWith("s", StringComparison.InvariantCultureIgnoreCase) ? text += "'" : text += "'s";
        }

        public static string ToTitleCase(this string s)
        {
            // Lowercasing first means "McDONALD" becomes "Mcdonald".
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(s.ToLower());
        }
    }
}
