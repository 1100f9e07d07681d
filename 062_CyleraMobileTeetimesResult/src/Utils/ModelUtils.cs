/*
 * String helper that lists every case-insensitive position of each search value, computed lazily
 * through deferred enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cylera.Mobile.TeetimesResult.Utils
{
	public static class ModelUtils
	{
		public static IEnumerable<int> AllIndexesOf(this string str, params string[] values)
		{
			// Null or whitespace input becomes empty, so no matches are found and no error is
			// thrown.
			if (string.IsNullOrWhiteSpace(str)) {
				str = string.Empty;
			}

			return values.SelectMany (substring => IndexesOf(str, substring));
		}

		private static IEnumerable<int> IndexesOf(string str, string substring)
		{
			if (string.IsNullOrWhiteSpace(substring)) {
				substring = string.Empty;
			}		

			int length = substring.Length;
			int index = 0;

			// A blank substring has length zero and yields nothing, which avoids matching index 0
			// forever. After each hit the search resumes past the match, so matches never overlap:
			// "aaaa" searched for "aa" gives 0 and 2.
			while (length > 0) {
				index = str.IndexOf(substring, index, StringComparison.OrdinalIgnoreCase);					

				if (index == -1) {
					break;
				}

				yield return index;
				index += length;				
			}
		}
		
	}
}
