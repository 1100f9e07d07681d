/*
 * Holds one page of items together with the paging request and the total record count, and derives
 * the page count on read. The aggregate variants add a dictionary of totals. The static
 * PagingResult class converts item types while keeping paging, totals and aggregates intact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Golf.Abstractions.Paging
{
    [DataContract]
    public class PagingResult<T>
    {
        public PagingResult(Paging paging, List<T> items, long totalRecords)
        {
            // A null item list is replaced by an empty one, so Items is not null right after
            // construction.
            Items = items ?? new List<T>();
            Paging = paging;
            TotalRecords = totalRecords;
        }

        [DataMember]
        public List<T> Items { get; set;  }

        [DataMember]
        public Paging Paging { get; set; }

        [DataMember]
        public int TotalPages
        {
            get
            {
                // The Paging constructor never yields zero, but default(Paging) does; this guard
                // avoids dividing by zero in that case.
                if (Paging.RecordsPerPage == 0) return 0;

                // Rounds up so a partial last page counts: 25 records at 10 per page gives 2.5, so
                // 3 pages, while zero records gives 0.
                return (int)Math.Ceiling((decimal)TotalRecords / (decimal)Paging.RecordsPerPage);
            }
        }

        [DataMember]
        public long TotalRecords { get; set; }
    }

    /// <summary>
    /// This class is obsolete. Please move to the new Version.
    /// It is retained for backwards compatibility.
    /// </summary>
    [Obsolete]
    public class PagingWithAggregatesResult<T> : PagingResult<T>
    {
        public PagingWithAggregatesResult(Paging paging, List<T> items, long totalRecords, Dictionary<string, decimal> aggregates)
            :
            base(paging, items, totalRecords)
        {
            Aggregates = aggregates;
        }

        public Dictionary<string, decimal> Aggregates { get; set; }
    }

    [DataContract]
    public class PagingWithAggregatesResult<T, TAggregateType> : PagingResult<T>
        where TAggregateType : struct
    {
        public PagingWithAggregatesResult(Paging paging, List<T> items, long totalRecords, Dictionary<string, TAggregateType> aggregates)
            :
            base(paging, items, totalRecords)
        {
            Aggregates = aggregates;
        }

        [DataMember]
        public Dictionary<string, TAggregateType> Aggregates { get; set; }
    }

    public static class PagingResult
    {
        /// <summary>
        /// This method will convert the Items in PagingResult from the type T to TNewType.
        /// </summary>
        public static PagingResult<TNewType> ConvertResult<T, TNewType>(this PagingResult<T> pagingResult, Func<T, TNewType> selector)
        {
            // Select is lazy, but ToList runs the selector once per item here, before the new
            // result is built.
            var result = pagingResult.Items.Select(selector);
            return new PagingResult<TNewType>(pagingResult.Paging, result.ToList(), pagingResult.TotalRecords);

        }

        public static PagingWithAggregatesResult<TNewType, TAggregateType> ConvertResult<T, TNewType, TAggregateType>(this PagingWithAggregatesResult<T, TAggregateType> pagingResult, Func<T, TNewType> selector)
            where TAggregateType : struct
        {
            var result = pagingResult.Items.Select(selector);
            // The same Aggregates dictionary instance goes to the new result, so a change made
            // through either result is seen by both.
            return new PagingWithAggregatesResult<TNewType, TAggregateType>(pagingResult.Paging, result.ToList(), pagingResult.TotalRecords, pagingResult.Aggregates);
        }

        public static PagingResult<T> Create<T>(Paging paging, List<T> items, long totalRecords)
        {
            return new PagingResult<T>(paging, items, totalRecords);
        }

    }
}
