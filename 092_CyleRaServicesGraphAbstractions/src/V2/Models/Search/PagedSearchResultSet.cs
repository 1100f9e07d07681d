/*
 * One page of search results. The paging base class takes the paging, items and total record
 * count, and this class adds the sort keys that were applied.
 */
using Golf.Abstractions.Paging;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search
{
    [DataContract]
    public class PagedSearchResultSet<TSearchType, TResultType> : PagingResult<TSearchType>
    where TSearchType : SearchResultBase<TResultType>
    {
        [DataMember]
        public List<SortParameter> Sort { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so code must supply all four values when building
        /// a page.
        /// </summary>
        public PagedSearchResultSet(Golf.Abstractions.Paging.Paging paging, List<TSearchType> items, long totalRecords, List<SortParameter> sort) : base(paging, items, totalRecords)
        {
            this.Sort = sort;
        }
    }
}
