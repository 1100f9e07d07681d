/*
 * Loads and shows the expanded tee-time row for a facility. On a cache miss, Load shows a loading
 * row at once and fetches in the background. The fetched row is cached, and it is shown only if no
 * later request has been made. Every view update goes through RefreshResults or
 * InvokeActionOnUiThread, which reach the view manager on the UI thread. Item clicks are debounced
 * and then routed to the multi-rate view, the alternate tee-time loader or direct selection.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels {

    using CyleRa.Mobile.Models.DataContracts;
    using Cylera.Mobile.Services.IoC;
    using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
    using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
    using Cylera.Mobile.TeetimesResult.Models;
    using Cylera.Mobile.TeetimesResult.Models.Api;
    using Cylera.Mobile.TeetimesResult.Providers;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class TeetimeExpandedViewModel : IDisposable {

        protected ITeetimeExpandedViewManager viewManager;

        /// <summary>
        /// Id of the most recent fetch, so answers to older fetches are dropped.
        /// </summary>
        protected long lastRequestKey;

        /// <summary>
        /// Number of leading hot deals that ToExpandedItems moves to the front of the list.
        /// </summary>
        protected int dealsFirstPresentedCount;

        protected ITeetimesApiProvider Api => ServiceLocator.Get<ITeetimesApiProvider>();

        protected ITeetimesFiltersProvider Filters => ServiceLocator.Get<ITeetimesFiltersProvider>();

        protected IConfigurationProvider Config => ServiceLocator.Get<IConfigurationProvider>();

        const long MIN_CLICK_INTERVAL = 300;

        DateTimeOffset lastClickTime;

        /// <summary>
        /// With the default of 2, up to two deals are placed first.
        /// </summary>
        public TeetimeExpandedViewModel(ITeetimeExpandedViewManager viewManager, int dealsFirstPresentedCount = 2) {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.dealsFirstPresentedCount = dealsFirstPresentedCount;
        }

        public virtual void Load(long facilityId) {
            try {
                var isLoading = false;
                var count = 0;
                // A cached row is shown with its stored item count and no network call.
                if (!TeetimeSharedCache.TryGetValue(facilityId, out TeetimeExpandedRow result)) {
                    FetchResultsInParallel(facilityId);
                    result = TeetimeExpandedRow.CreateLoadingInstance(facilityId);
                    // With loading row results in one cell
                    count = 1;
                    isLoading = true;
                } else {
                    count = result?.Items?.Count ?? default;
                }
                RefreshResults(result, count, isLoading);
            } catch (Exception ex) {
                ShowError(ex, facilityId);
            }
        }

        protected virtual void FetchResultsInParallel(long key) {
            // Fire and forget: errors are handled inside FetchResultsInParallelAsync, not by
            // Load's catch.
            Task.Run(() => FetchResultsInParallelAsync(key));
        }

        protected virtual async Task FetchResultsInParallelAsync(long key) {
            try {
                lastRequestKey = key;
                var result = await FetchItemsAsync(key);
                // An empty result is not cached, and the throw sends it to the catch, which shows
                // the no-tee-times row.
                if (result.Items.Count > default(int)) {
                    // Store result in cache
                    TeetimeSharedCache.SetValue(key, result);
                } else {
                    throw new TeeTimeEmptyResultException();
                }
                if (lastRequestKey == key) {
                    // Here we only refresh the row if this still the last request done.
                    // If the user tap faster that the request were fulfilled, we can have more than one request (and this happens)
                    RefreshResults(result, result?.Items?.Count ?? default, false);
                }
            } catch (Exception ex) {
                // Errors from stale requests are also dropped, so they don't replace the current
                // row.
                if (lastRequestKey == key) {
                    ShowError(ex, key);
                }
            }
        }

        protected virtual void ShowError(Exception ex, long facilityId) {
            TeetimeExpandedRow result;
            if (ex is TeeTimeEmptyResultException) {
                result = TeetimeExpandedRow.CreateNoTeetimeErrorInstance();
            } else {
                // Load is the retry action, so tapping Retry repeats the cache check and fetch for
                // this facility.
                result = TeetimeExpandedRow.CreateErrorRetryInstance(facilityId, Load);
            }
            // A count of zero leaves the header as plain "View All Times" with no deals link.
            RefreshResults(result, default, true);
        }

        /// <summary>
        /// For count 5 with 2 deals, the texts are "View All Times (5)" and "View DEALS Only (2)".
        /// With the hot-deals filter on, justDealsText stays null.
        /// </summary>
        protected virtual void RefreshResults(TeetimeExpandedRow result, int count, bool singleCell) {
            var moreTeetimesText = "View All Times";
            string justDealsText = default;
            if (count > default(int)) {
                moreTeetimesText += string.Format(" ({0})", count);
                var deals = result?.Deals?.Count ?? default;
                if (!Filters.HotDealsOnly && deals > default(int)) {
                    // If deals filter is active the the "Just Deals" filter is not present at all
                    justDealsText = string.Format("View DEALS Only ({0})", deals);
                }
            }
            // This wires the row's deals toggle back to Load, which finds the same cached row with
            // OnlyDeals flipped.
            result.FlipOnlyDealsAction = Load;
            InvokeActionOnUiThread(() => {
                viewManager?.RefreshResults(result, moreTeetimesText, justDealsText, singleCell);
            });
        }

        protected virtual void InvokeActionOnUiThread(Action action) {
            viewManager?.InvokeActionOnUiThread(() => {
                action?.Invoke();
            });
        }

        protected virtual async Task<TeetimeExpandedRow> FetchItemsAsync(long facilityId) {
            var wrapper = await TeetimesQueryUtil.LoadTeetimesAvailableAsync(facilityId, Filters, Api, Config, OnItemResultClick);
            // Throws any error the wrapper holds, before the row is built.
            wrapper.ThrowException();
            TeetimeExpandedRow result = new TeetimeExpandedRow() {
                FacilityId = facilityId,
                Items = ToExpandedItems(wrapper.Results)
            };
            return result;
        }

        protected virtual void RefreshItemData() {
            InvokeActionOnUiThread(() => {
                viewManager?.RefreshItemData();
            });
        }

        /// <summary>
        /// With dealsFirstPresentedCount 2 and results A(deal), B, C(deal), D(deal): A is taken as
        /// a deal and kept out of the main list. C is taken as a deal but, at index 2, also stays
        /// in the main list. D is past the countdown. The output is A, C, B, C, D.
        /// </summary>
        protected virtual IList<BaseTeetimeExpandedItem> ToExpandedItems(IList<ItemTeetimeResult> teetimes) {
            var dealsCountDown = dealsFirstPresentedCount;
            var result = new List<BaseTeetimeExpandedItem>();
            var deals = new List<BaseTeetimeExpandedItem>();
            for (var i = 0; i < teetimes.Count; i++) {
                var teetime = teetimes[i];
                var generateNewDealExpandedItem = i < dealsFirstPresentedCount && teetime.IsHotDeal;
                var expandedItem = new TeetimeExpandedItem() { Item = teetime };
                if (teetime.IsHotDeal && dealsCountDown > default(int)) {
                    deals.Add(expandedItem);
                    dealsCountDown--;
                }
                if (!generateNewDealExpandedItem) {
                    result.Add(expandedItem);
                }
            }
            deals.AddRange(result);
            return deals;
        }

        /// <summary>
        /// Reading this also records the click time, so clicks 300 ms or less after any earlier
        /// click, even an ignored one, are ignored.
        /// </summary>
        protected virtual bool IsClickBouncing {
            get {
                var now = DateTimeOffset.Now;
                bool isBouncing = (now - lastClickTime).TotalMilliseconds <= MIN_CLICK_INTERVAL;
                lastClickTime = now;
                return isBouncing;
            }
        }

        protected virtual void OnItemResultClick(ItemResult item) {
            if (IsClickBouncing) {
                return;
            }
            var itemResult = item as ItemTeetimeResult;
            // Rates are checked first, so an alternate tee time with rates opens the multi-rate
            // view.
            if (itemResult.Rates?.Count > default(int)) {
                ShowMultipleRateItem(itemResult);
            } else if (item is ItemAlternateTeetimeResult alternateTeetime) {
                LoadAlternateTeetime(alternateTeetime);
            } else {
                OnTeetimeSelected(itemResult);
            }
        }

        protected virtual void ShowMultipleRateItem(ItemTeetimeResult itemResult) 
            => InvokeActionOnUiThread(() => {
                viewManager?.ShowMultipleRateItem(itemResult);
            });

        protected virtual void LoadAlternateTeetime(ItemAlternateTeetimeResult alternateTeetime) {
            // Runs on a background task. The helper reports busy state, selection and errors
            // through these callbacks, and each callback moves to the UI thread.
            Task.Run(() => TeetimesQueryUtil.LoadAlternateTeetimeAsync(alternateTeetime, Api, alternateTeetime.FacilityId, IsBusy, OnTeetimeSelected, OnError));
        }

        /// <summary>
        /// Adapts the two-argument callback by dropping the facility details.
        /// </summary>
        void OnTeetimeSelected(RollTeeTime teetimeResult, FacilityDetail fd) {
            OnTeetimeSelected(teetimeResult); 
        }

        protected virtual void OnTeetimeSelected(RollTeeTime teetimeResult) {
            InvokeActionOnUiThread(() => {
                viewManager?.OnTeetimeSelected(teetimeResult);
            });
        }

        protected virtual void OnTeetimeSelected(ItemTeetimeResult teetimeResult) {
            InvokeActionOnUiThread(() => {
                viewManager?.OnTeetimeSelected(teetimeResult);
            });
        }

        protected virtual void OnError(Exception ex) {
            InvokeActionOnUiThread(() => {
                viewManager?.OnError(ex, TextUtil.UnknownErrorMessage);
            });
        }

        protected virtual void IsBusy(bool isBusy) 
            => InvokeActionOnUiThread(() => {
                viewManager?.IsBusy(isBusy);
            });

        #region IDisposable

        public virtual void Dispose() {
            // Clearing the manager turns every later UI call into a no-op through the null checks,
            // including callbacks from fetches still running.
            viewManager = default;
        }
        #endregion // IDisposable
    }
}
