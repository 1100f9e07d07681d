using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring.Score
{
    /// <summary>
    /// A dictionary keyed by two parts (hole number and player id in the games).
    /// </summary>
    public class KeyPairDictionary<TKey1, TKey2, TValue> : Dictionary<KeyPair<TKey1, TKey2>, TValue>
    {
        public TValue this[TKey1 key1, TKey2 key2]
        {
            get => this[new KeyPair<TKey1, TKey2>(key1, key2)];
            set => this[new KeyPair<TKey1, TKey2>(key1, key2)] = value;
        }

        public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
        {
            return TryGetValue(new KeyPair<TKey1, TKey2>(key1, key2), out value);
        }
    }
}
