/*
 * Search result that adds a float distance and its unit to the wrapped data and score.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class DistanceSortSearchResult<T> : SearchResultBase<T>
    {
        [DataMember]
        public float Distance { get; set; }

        [DataMember]
        public DistanceUnit DistanceUnit { get; set; }
    }
}
