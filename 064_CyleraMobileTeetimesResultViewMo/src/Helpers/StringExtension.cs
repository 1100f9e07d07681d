/*
 * Adds a string extension that shortens a string to a maximum length and returns null, empty or
 * short enough strings unchanged.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels.Helpers
{
    public static class StringExtension
    {
        public static string MaxLength(this string str, int maxLength)
        {
            if (string.IsNullOrEmpty(str) || str.Length <= maxLength) return str;
            // Example: "abcdef" with maxLength 4 returns "abcd".
            return str.Substring(0, maxLength);
        }
    }
}
