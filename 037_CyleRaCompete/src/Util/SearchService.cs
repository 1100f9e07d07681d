using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Util
{
    /// <summary>
    /// Search-as-you-type over text queries whose results are item lists. A query shorter than
    /// the minimum length is not searched; a newer search cancels the one still waiting.
    /// </summary>
    public class SearchService<TResult, TItem> : BasicSearchService<TResult> where TResult : class, IList<TItem>
    {
        public SearchService(int minimumQueryLength)
        {
            MinimumQueryLength = minimumQueryLength;
        }

        /// <summary>
        /// With cacheResults, a query searched before is answered from the results kept for it.
        /// </summary>
        public void Search(string query, Func<Task<TResult>> searchFunc, SearchResultHandler resultHandler, bool cacheResults)
        {
            CacheResults = cacheResults;
            Search(query, searchFunc, resultHandler);
        }

        protected override int GetItemCount(TResult result)
        {
            return result?.Count ?? 0;
        }
    }
}
