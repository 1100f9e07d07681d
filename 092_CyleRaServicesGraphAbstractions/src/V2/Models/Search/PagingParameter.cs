/*
 * Requested page number and page size for a search; no bounds are checked here.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class PagingParameter
    {
        [DataMember]
        public int Page { get; set; }

        [DataMember]
        public int ResultsPerPage { get; set; }
    }
}
