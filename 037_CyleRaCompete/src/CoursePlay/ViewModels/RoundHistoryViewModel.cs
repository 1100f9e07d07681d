/*
 * Shows the signed-in player's round history as a list loaded twenty rounds per page. The list can
 * be refreshed in place, can open a round's scorecard, and can soft-delete a round after a
 * confirmation alert. Each fetch runs on a background task, checks authentication first and
 * reports back to the view manager on the UI thread. GetRoundHistory appends or replaces pages,
 * while ReloadRoundHistory re-fetches everything already shown in one request. Both share the
 * _isLoading flag, so a call made while a fetch is running returns at once. Items, its page count
 * and HasMoreItemsToLoad together decide which page is requested next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Features.Base.Util;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundHistoryViewModel : BaseViewModel, IAuthServiceEventHandler
    {
        /// <summary>
        /// Thrown by CheckUserAuthentication and caught in its own catch block in the fetch and
        /// scorecard tasks, so the view is told the user is not signed in instead of the error
        /// going to HandleError.
        /// </summary>
        protected class UserNotAuthenticatedException : Exception { }


        /// <summary>
        /// Set before a fetch task starts and cleared at its end, and GetRoundHistory,
        /// ReloadRoundHistory and ViewRoundScorecard return immediately while it is true. It is
        /// separate from the base IsLoading property, which is only set inside the task.
        /// </summary>
        private bool _isLoading;


        #region Dependencies

        protected IRoundHistoryViewManager ViewManager { get; }

        protected IAuthenticationService AuthService { get; }

        protected IPlayerRoundsService RoundsService { get; }

        #endregion

        #region Listeners

        protected AuthServiceEventListener AuthServiceListener { get; }

        #endregion


        #region Properties

        public IList<RoundHistoryItem> Items { get; protected set; }

        public int ItemsCount => Items?.Count ?? 0;

        protected int ItemsPerPage => 20;

        /// <summary>
        /// Float division keeps partial pages, so 45 items gives ceil(2.25) = 3 pages where integer
        /// division would give 2.
        /// </summary>
        protected int ItemsPageCount => (int)Math.Ceiling(ItemsCount / (float)ItemsPerPage);


        protected bool HasItems => ItemsCount > 0;

        /// <summary>
        /// Starts true so the first load-more is allowed, and is afterwards set from the size of
        /// the last response by UpdateHasMoreItemsToLoad.
        /// </summary>
        protected bool HasMoreItemsToLoad { get; set; } = true;

        #endregion


        public RoundHistoryViewModel(IRoundHistoryViewManager viewManager,
            IAuthenticationService authService,
            IPlayerRoundsService roundsService)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));

            // This instance is handed to the listener as its IAuthServiceEventHandler, and the
            // registration is paired with the unregister call in Dispose.
            AuthServiceListener = new AuthServiceEventListener(this);
            AuthServiceListener.RegisterAuthServiceEvents(AuthService);
        }

        public override void Dispose()
        {
            base.Dispose();

            AuthServiceListener.UnregisterAuthServiceEvents(AuthService);
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            // Each activation refreshes the whole list, so rounds changed while the view was
            // inactive show up when it returns.
            ReloadRoundHistory();
        }


        #region Round Fetching

        public void GetRoundHistory(bool loadMoreItems = false)
        {
            if (_isLoading)
            {
                return;
            }

            var recordsPerPage = ItemsPerPage;
            var page = 1;

            // With nothing loaded there is no page to append to, so a load-more request becomes a
            // plain first-page load.
            if (!HasItems)
            {
                loadMoreItems = false;
            }

            if (loadMoreItems)
            {
                if (!HasMoreItemsToLoad)
                {
                    return;
                }

                // Requests the page after the ones already shown: with 40 items ItemsPageCount is
                // 2, so page 3 is requested.
                page = ItemsPageCount + 1;
            }

            // Set before Task.Run, so a second call is rejected even before the task begins.
            _isLoading = true;

            Task.Run(async () =>
            {
                IsLoading = true;
                try
                {
                    await CheckUserAuthentication();

                    var queryItems = await QueryRoundData(page, recordsPerPage);
                    var queryRoundDataList = queryItems;

                    var oldItems = ArrayUtil.ListOrEmpty(Items);
                    var newItems = ArrayUtil.ListOrEmpty(ToRoundHistoryItems(queryRoundDataList));

                    CollectionChange change = null;
                    if (loadMoreItems)
                    {
                        // Appending works on a copy of the old list, so oldItems stays intact for
                        // CollectionChange.Create to compare against, keyed by PlayerRoundId
                        // through GetItemKey.
                        var distinctItems = ArrayUtil.AddRangeDistinct(oldItems.ToList(), newItems);
                        change = CollectionChange.Create(oldItems, distinctItems, GetItemKey);
                        Items = distinctItems;
                    }
                    else
                    {
                        // A first-page load replaces the list and leaves change null, and that
                        // null is what the view manager receives alongside the new items.
                        Items = newItems;
                    }

                    // A page shorter than recordsPerPage marks the end of the history, and a null
                    // result counts as zero, which also stops further paging.
                    UpdateHasMoreItemsToLoad(recordsPerPage, queryRoundDataList?.Count);

                    if (HasItems)
                    {
                        RunOnUiThread(() => { ViewManager.OnRoundHistoryUpdated(Items, change); });
                    }
                    else
                    {
                        RunOnUiThread(ViewManager.OnRoundHistoryEmpty);
                    }
                }
                catch (UserNotAuthenticatedException)
                {
                    RunOnUiThread(ViewManager.OnNotAuthenticated);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                // Reached after either catch as well, so a failed fetch does not block later ones.
                IsLoading = false;
                _isLoading = false;
            });
        }

        public void ReloadRoundHistory()
        {
            if (_isLoading)
            {
                return;
            }

            // With nothing loaded yet, this falls back to a normal first-page load.
            if (!HasItems)
            {
                GetRoundHistory();
                return;
            }

            // Re-fetches every loaded page in one request plus one extra row: 25 items span 2
            // pages, so 41 rows are requested from page 1, and HasMoreItemsToLoad stays true only
            // if all 41 come back.
            var itemsToFetch = ItemsPageCount * ItemsPerPage + 1;
            _isLoading = true;

            Task.Run(async () =>
            {
                IsLoading = true;
                try
                {
                    await CheckUserAuthentication();

                    var queryItems = await QueryRoundData(1, itemsToFetch);
                    var queryRoundDataList = queryItems;

                    var oldItems = ArrayUtil.ListOrEmpty(Items);
                    var newItems = ArrayUtil.ListOrEmpty(ToRoundHistoryItems(queryRoundDataList));

                    // Unlike the first-page path in GetRoundHistory, a reload always builds a
                    // change set between the old and new lists.
                    var change = CollectionChange.Create(oldItems, newItems, GetItemKey);

                    Items = newItems;
                    UpdateHasMoreItemsToLoad(itemsToFetch, queryRoundDataList?.Count);

                    if (HasItems)
                    {
                        RunOnUiThread(() => { ViewManager.OnRoundHistoryUpdated(Items, change); });
                    }
                    else
                    {
                        RunOnUiThread(ViewManager.OnRoundHistoryEmpty);
                    }
                }
                catch (UserNotAuthenticatedException)
                {
                    RunOnUiThread(ViewManager.OnNotAuthenticated);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                
                IsLoading = false;
                _isLoading = false;
            });
        }

        #endregion

        #region Round Actions

        public void ViewRoundScorecard(PlayerRoundSummary roundData)
        {
            // Ignored while a list fetch is running and when the summary is null.
            if (_isLoading || roundData == null)
            {
                return;
            }

            Task.Run(async () =>
            {
                IsLoading = true;
                PlayerRound playerRound;

                try
                {
                    await CheckUserAuthentication();
                    playerRound = await RoundsService.GetPlayerRoundDetailAsync(roundData.PlayerRoundId);
                    
                    // The provider is built from the fetched detail round and passed to the view
                    // together with it.
                    var scoresGamesProvider = ScoresGamesProviderFactory.Create(playerRound);
                    RunOnUiThread(() => { ViewManager.ShowRoundScorecard(playerRound, scoresGamesProvider); });
                }
                catch (UserNotAuthenticatedException)
                {
                    RunOnUiThread(ViewManager.OnNotAuthenticated);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                IsLoading = false;
                _isLoading = false;
            });
        }


        public void RemoveRound(RoundHistoryItem roundItem)
        {
            if (roundItem == null)
            {
                return;
            }

            // Deletion only happens from the Delete action; Cancel has no callback and leaves the
            // list unchanged.
            var alert = new Alert.Builder()
                .SetTitle(TextResource.RoundHistoryRemoveRoundDialogTitle)
                .SetMessage(TextResource.RoundHistoryRemoveRoundDialogMessage)
                .AddAction(TextResource.DialogActionDelete, AlertActionStyle.Destructive, action =>
                {
                    RemoveRoundFromUserHistory(roundItem);
                })
                .AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel)
                .Build();

            PresentAlert(alert);
        }

        #endregion
        

        #region Services

        protected async Task CheckUserAuthentication()
        {
            // The fetch and scorecard paths call this first, and a false result becomes
            // UserNotAuthenticatedException, which those paths route to OnNotAuthenticated.
            var isAuthenticated = await AuthService.IsAuthenticated();

            if (!isAuthenticated)
            {
                throw new UserNotAuthenticatedException();
            }
        }


        protected async Task<IList<PlayerRoundSummary>> QueryRoundData(int page, int recordsPerPage)
        {
            var roundListItems = await RoundsService.GetPlayerRoundsAsync(page, recordsPerPage, true);
            // Returns null when the service gives no response, and callers treat a null list's
            // count as zero when updating HasMoreItemsToLoad.
            return roundListItems?.Items;
        }

        #endregion

        #region Helpers

        protected virtual void UpdateHasMoreItemsToLoad(int itemCountRequested, int? itemCountReceived)
        {
            // For example, requesting 20 and receiving 20 keeps paging on, while receiving 13 or
            // null turns it off.
            HasMoreItemsToLoad = (itemCountReceived ?? 0) >= itemCountRequested;
        }

        protected IList<RoundHistoryItem> ToRoundHistoryItems(IList<PlayerRoundSummary> roundDataList)
        {
            return roundDataList?
                .Select(x =>
                {
                    // Each row's click opens that round's scorecard through ViewRoundScorecard,
                    // and those clicks are subject to the same loading guard.
                    return ViewItemFactory.CreateForList<RoundHistoryItem, PlayerRoundSummary>(x, () =>
                    {
                        ViewRoundScorecard(x);
                    });
                })
                .ToList();
        }


        protected int GetItemKey(RoundHistoryItem item)
        {
            // A null item or an item without data gets key 0.
            return item?.Data?.PlayerRoundId ?? 0;
        }

        #endregion


        #region Auth Events

        /// <summary>
        /// Both auth handlers are empty, so auth events do not refresh the list by themselves; the
        /// next activation does.
        /// </summary>
        public void OnAuthChangeEventPosted(object sender, EventArgs e)
        {
        }

        public void OnAccountCreateEventPosted(object sender, EventArgs e)
        {
        }

        #endregion


        #region Round History Methods

        private void RemoveRoundFromUserHistory(RoundHistoryItem roundItem)
        {
            Task.Run(async () =>
            {
                IsLoading = true;

                try
                {
                    // The row is removed locally only after the service call completes, so if the
                    // call throws, Items and the view stay as they were.
                    await RoundsService.SoftDeletePlayerRoundAsync(roundItem.Data.PlayerRoundId);

                    // The index is taken before removal so the view manager can remove the row at
                    // the same position.
                    var position = Items.IndexOf(roundItem);
                    Items.RemoveAt(position);

                    RunOnUiThread(() =>
                    {
                        ViewManager.OnPlayerRoundRemoved(position);
                    });
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                IsLoading = false;
            });
        }

        #endregion
    }
}
