/*
 * Generic range with a lower and an upper bound, each flagged inclusive or exclusive. The explicit
 * empty constructor leaves both bounds at default(T) and both flags false.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class ValueRange<T>
    {
        public ValueRange() { }

        [DataMember]
        public T LowerBound { get; set; }

        [DataMember]
        public bool LowerInclusive { get; set; }

        [DataMember]
        public T UpperBound { get; set; }

        [DataMember]
        public bool UpperInclusive { get; set; }
    }
}
