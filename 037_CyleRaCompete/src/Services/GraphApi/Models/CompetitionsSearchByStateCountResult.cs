namespace CyleRa.Compete.Services.GraphApi.Models
{
    using System.Collections.Generic;

    using Golf.Abstractions.Paging;

    /// <summary>
    /// One page of a state and country search: the competitions found and, next to them, the
    /// competitions the service suggests.
    /// </summary>
    public class CompetitionsSearchByStateCountResult<T>
    {
        public List<T> Data { get; set; }

        public List<T> SuggestedData { get; set; }

        public Paging Paging { get; set; }
    }
}
