// Stands in for Mono.Android's Android.OS.Parcel reads and writes of ints, longs and strings:
// values written are kept in order and read back in the same order.
using System.Collections.Generic;

namespace Android.OS
{
    public sealed partial class Parcel
    {
        readonly List<object> values = new List<object> ();
        int readPosition;

        public Parcel ()
        {
        }

        public void WriteInt (int val) => values.Add (val);

        public void WriteLong (long val) => values.Add (val);

        public void WriteString (string val) => values.Add (val);

        public int ReadInt () => readPosition < values.Count ? (int) values[readPosition++] : 0;

        public long ReadLong () => readPosition < values.Count ? (long) values[readPosition++] : 0L;

        public string ReadString () => readPosition < values.Count ? (string) values[readPosition++] : null;
    }
}
