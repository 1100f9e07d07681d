using System.Collections.Generic;

namespace JalvoLio
{
	static class ReadOnlyDictionaryExt
	{
		/// <summary>
		/// Copies the labels into a mutable dictionary, the form the Java map bindings take.
		/// </summary>
		public static IDictionary<TKey, TValue> ToDictionary<TKey, TValue> (this IReadOnlyDictionary<TKey, TValue> dic)
		{
			var copy = new Dictionary<TKey, TValue> ();
			foreach (var kvp in dic)
				copy [kvp.Key] = kvp.Value;
			return copy;
		}
	}
}
