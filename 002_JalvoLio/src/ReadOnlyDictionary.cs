/*
 * Read-only dictionary view that forwards each lookup, count and enumeration to a private copy of
 * the source dictionary.
 */
using System.Collections;
using System.Collections.Generic;

namespace JalvoLio
{
	sealed class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
	{
		readonly IDictionary<TKey, TValue> _dic;

		public ReadOnlyDictionary (IDictionary<TKey, TValue> dic)
		{
			// Copying means later changes to the caller's dictionary are not seen here; a null
			// argument makes the Dictionary constructor throw.
			_dic = new Dictionary<TKey, TValue> (dic);
		}

		public TValue this [TKey key] => _dic [key];

		public int Count => _dic.Count;

		public IEnumerable<TKey> Keys => _dic.Keys;

		public IEnumerable<TValue> Values => _dic.Values;

		public bool ContainsKey (TKey key) => _dic.ContainsKey (key);

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator () => _dic.GetEnumerator ();

		public bool TryGetValue (TKey key, out TValue value) => _dic.TryGetValue (key, out value);

		IEnumerator IEnumerable.GetEnumerator () => _dic.GetEnumerator ();
	}
}
