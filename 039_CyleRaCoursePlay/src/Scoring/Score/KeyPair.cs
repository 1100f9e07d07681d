/*
 * Composite two-part key with value equality, usable as a dictionary key. The parts are private
 * but marked JsonProperty so Newtonsoft.Json can write and read them, and the parameterless
 * constructor lets deserialization create an empty pair first.
 */
using Newtonsoft.Json;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class KeyPair<TKey1, TKey2>
    {
        [JsonProperty]
        private TKey1 Key1 { get; set; }

        [JsonProperty]
        private TKey2 Key2 { get; set; }

        public KeyPair() { }

        public KeyPair(TKey1 key1, TKey2 key2)
        {
            this.Key1 = key1;
            this.Key2 = key2;
        }

        public override bool Equals(object obj)
        {
            return obj is KeyPair<TKey1, TKey2> other && Equals(Key1, other.Key1) && Equals(Key2, other.Key2);
        }

        public override int GetHashCode()
        {
            return Key1.GetHashCode() ^ Key2.GetHashCode();
        }

        public static bool operator ==(KeyPair<TKey1, TKey2> x, KeyPair<TKey1, TKey2> y)
        {
            // The object casts force reference comparison, so this operator does not call itself.
            // Two nulls are equal, null and non-null are not, and otherwise Equals decides.
            if (x == (object)null && y == (object)null)
                return true;
            if (x == (object)null)
                return false;
            return x.Equals(y);
        }

        public static bool operator !=(KeyPair<TKey1, TKey2> x, KeyPair<TKey1, TKey2> y)
        {
            return !(x == y);
        }
    }
}
