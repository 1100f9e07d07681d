using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Abstraction of services that provide functionality for running delayed searchers over given queries!
   /// </summary>
   /// <typeparam name="TQuery"></typeparam>
   public abstract class GenericSearchService<TQuery, TResult> where TResult : class
   {
      #region Types

      public delegate void SearchResultHandler( TQuery query, TResult result );

      #endregion

      #region Properties

      public bool CacheResults { get; set; }

      /// <summary>
      /// Keyed by query. Only results with at least one item are stored. A concurrent dictionary is
      /// used because searches run on thread-pool threads.
      /// </summary>
      protected ConcurrentDictionary<TQuery, TResult> ResultsCache { get; }

      protected CancellationTokenSource CancellationTokenSource { get; set; }

      protected CancellationToken CancellationToken => CancellationTokenSource?.Token ?? CancellationToken.None;

      #endregion

      #region Constructors

      public GenericSearchService()
      {
         ResultsCache = new ConcurrentDictionary<TQuery, TResult>();
      }

      /// <summary>
      /// Cancels any pending search and empties the cache when the service is collected.
      /// </summary>
      ~GenericSearchService()
      {
         CancelSearch();
         InvalidateCache();
      }

      #endregion

      #region Methods

      /// <summary>
      /// Fire-and-forget on the thread pool. Cancellation and search exceptions are swallowed, so
      /// the handler is called, on a pool thread, only for searches that complete.
      /// </summary>
      public void Search( TQuery query, Func<Task<TResult>> searchFunc, SearchResultHandler resultHandler )
      {
         Task.Run( async () =>
         {
            try {
               TResult results = await SearchAsync( query, searchFunc );
               resultHandler?.Invoke( query, results );
            }
            catch (Exception) {
            }
         } );
      }

      /// <summary>
      /// Waits 250 ms before searching. Both cancellation checks read the token captured when this
      /// call reset the token source.
      /// </summary>
      public async Task<TResult> SearchAsync( TQuery query, Func<Task<TResult>> searchFunc )
      {
         if (searchFunc == null) {
            throw new ArgumentNullException( nameof( searchFunc ) );
         }

         // Reset the cancellation token to any pending search operations...
         ResetCancellationToken();
         CancellationToken token = CancellationToken;

         // Introduce a bit of a delay to prevent a massive amount of excess
         // search traffic on low bandwidth networks
         await Task.Delay( 250 );

         // Throw exception is async operation is canceled...
         token.ThrowIfCancellationRequested();

         // An invalid query returns null without calling searchFunc.
         TResult result = default;
         if (IsValidQuery( query )) {
            // The cache is consulted only when CacheResults is on.
            bool isCached = CacheResults && ResultsCache.TryGetValue( query, out result );
            if (isCached == false) {
               result = await searchFunc?.Invoke();

               var hasResults = GetItemCount( result ) > 0;

               if (CacheResults && hasResults) {
                  // Overwrites any earlier entry for the same query.
                  ResultsCache[query] = result;
               }
            }
         }

         // Throw exception is async operation is canceled...
         token.ThrowIfCancellationRequested();

         return result;
      }

      public void CancelSearch()
      {
         CancellationTokenSource?.Cancel();
      }

      public void InvalidateCache()
      {
         ResultsCache?.Clear();
      }

      protected void ResetCancellationToken()
      {
         // Cancels the current source before replacing it, so a CancelSearch call affects only the
         // newest source.
         CancellationTokenSource?.Cancel();
         CancellationTokenSource = new CancellationTokenSource();
      }

      #endregion

      #region Virtual Methods

      /// <summary>
      /// Decides whether searchFunc runs at all; invalid queries yield the default result.
      /// </summary>
      public abstract bool IsValidQuery( TQuery query );

      protected abstract int GetItemCount( TResult result );

      #endregion
   }
}
