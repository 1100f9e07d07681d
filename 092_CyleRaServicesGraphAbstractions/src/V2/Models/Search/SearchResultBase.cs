/*
 * Abstract wrapper that pairs a search hit's data of type T with a float score.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public abstract class SearchResultBase<T>
    {
        [DataMember]
        public T Data { get; set; }

        [DataMember]
        public float Score { get; set; }
    }
}
