/*
 * Holds one page of results with its paging position and total count.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Common.Pagination
{
    public class PagedItems<T>
    {
        public IEnumerable<T> Items { get; set; }
        public Pagination Pagination { get; set; }
    }
}
