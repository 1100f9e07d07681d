/*
 * Concrete search result that adds nothing to SearchResultBase.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class SearchResult<T> : SearchResultBase<T>
    {
    }
}
