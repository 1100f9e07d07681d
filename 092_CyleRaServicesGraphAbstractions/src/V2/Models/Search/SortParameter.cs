/*
 * One sort key for a search: a field name as a string and a SortDirection from the paging library.
 */
using Golf.Abstractions.Paging;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class SortParameter
    {
        [DataMember]
        public string Field { get; set; }

        [DataMember]
        public SortDirection Direction { get; set; }
    }
}
