/*
 * Truncate cuts strings longer than maxLength down to that length. Null and shorter strings come
 * back unchanged.
 */
namespace CyleRa.Social.ViewModels.Utils
{
	public static class StringUtil
	{
		public static string Truncate(this string s, int maxLength)
		{
			return (s?.Length ?? 0) > maxLength ? s?.Substring(0, maxLength) : s;
		}
	}
}
