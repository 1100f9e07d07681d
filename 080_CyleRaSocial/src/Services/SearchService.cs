/*
 * Runs searches on a background task and caches non-empty results by query text. Search starts the
 * task and returns at once; SearchAsync trims the query, skips it when shorter than the minimum,
 * uses the cache or calls the query function, then hands the query and results to the callback.
 * Errors inside that task are swallowed, so the callback is only reached on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Social.Services
{
    public class SearchService<T, J> where T:IList<J>
    {
        #region auto-generated properties, fields
        public IDictionary<string, T> QueryMap { get; protected set; }
        /// <summary>
        /// Queries whose trimmed length is below this count are ignored, with no callback at all.
        /// </summary>
        protected int minCharCount;
        protected string lastQuery;
        #endregion
        
        #region constructor        
        public SearchService(int minCharCount = 3)
        {
            this.minCharCount = minCharCount;
            this.QueryMap = new Dictionary<string, T>();
        }
        #endregion
        
        #region utility methods        
        public void Search(
            string query, 
            Func<Task<T>> queryFunc,            
            Action<string, T> callbackAction,
            bool useCache = true)
        {
            // Checked here, before the background task starts, so a null function throws to the
            // caller instead of being answered as no results in SearchAsync.
            queryFunc = queryFunc?? throw new ArgumentNullException(nameof(queryFunc));
            // The task is not awaited, so the callback runs on a thread pool thread and Search
            // returns before any result exists.
            Task.Run(async ()=> await SearchAsync(query, queryFunc, callbackAction, useCache));
        }

        protected virtual async Task SearchAsync(
            string query, 
            Func<Task<T>> queryFunc, 
            Action<string, T> callbackAction,
            bool useCache)
        {
            try
            {                
                query = query?.Trim();            
                // For example, "  ab " trims to "ab" of length two, which is below the default
                // three, so nothing happens.
                var validQuery = (!string.IsNullOrWhiteSpace(query) && query.Length >= this.minCharCount);
                if(validQuery)
                {
                    this.lastQuery = query;
                    T results;
                    // With useCache false the cache is neither read here nor written below.
                    if(!useCache || !this.QueryMap.TryGetValue(query, out results))
                    {
                        // A query that throws, as on a network failure, is answered as no results.
                        try { results = await queryFunc(); } catch { results = default; }
                        // Null or empty results are not stored, so the same query calls the
                        // function again next time.
                        var hasResults = results?.Count > 0;
                        if(useCache && hasResults) { this.QueryMap[query] = results; }                
                    }
            
                    // The callback gets the trimmed query and may receive null when the query
                    // function failed; an exception thrown by the callback is caught by the outer
                    // handler.
                    callbackAction?.Invoke(query, results);
                }
            }
            catch { }
        }
        /// <summary>
        /// Replaces the dictionary with a new empty one instead of clearing it, so any caller
        /// holding the old QueryMap keeps its entries.
        /// </summary>
        public virtual void InvalidateCache()
        {
            this.QueryMap = new Dictionary<string, T>();
        }
        #endregion
    }
}
