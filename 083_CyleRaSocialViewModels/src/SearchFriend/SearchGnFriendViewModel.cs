/*
 * Runs a paged friend search and turns service events into view manager calls. Initialize clears
 * the search and friend-request caches, then subscribes to their response and error events;
 * Dispose removes the same handlers. PerformSearch tracks the page number and whether the last
 * query was blank. The search response handler reads both values to drop responses after a clear
 * and to tell the view whether to append. Every view manager call goes through the view manager's
 * main-thread invoker.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.Utils;
using Splat;

namespace CyleRa.Social.ViewModels.SearchFriend
{
    public class SearchGnFriendViewModel : IDisposable
    {
        protected readonly ISearchGnFriendViewManager viewManager;
        protected readonly ISearchGnFriendServiceProvider serviceProvider;
        protected readonly UserProfilePhotoViewModel userProfilePhotoViewModel;
        /// <summary>
        /// Set on each PerformSearch. While it is true, search responses are ignored, so results
        /// that arrive after the query was cleared are not shown.
        /// </summary>
        protected bool lastQueryEmpty;

        public int ResultsPerPage { get; protected set; }
        public int Page { get; protected set; }

        /// <summary>
        /// ResultsPerPage defaults to 10. The photo view model uses the provider's bitmap
        /// repository.
        /// </summary>
        public SearchGnFriendViewModel(ISearchGnFriendViewManager searchFriendViewManager, ISearchGnFriendServiceProvider serviceProvider, int resultsPerPage = 10)
        {            
            viewManager = searchFriendViewManager ?? throw new ArgumentNullException(nameof(searchFriendViewManager));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            ResultsPerPage = resultsPerPage;
            userProfilePhotoViewModel = new UserProfilePhotoViewModel(serviceProvider.BitmapPhotoRepository);
        }

        public virtual void Initialize()
        {
            InvalidateCache();
            InitializeServices();
        }

        protected virtual void InitializeServices()
        {
            serviceProvider.SocialSearchFriendService.SearchQueryResultResponse += OnSearchQueryResponse;
            serviceProvider.FriendRequestService.FriendRequestResponse += OnFriendRequestResponse;
            serviceProvider.FriendRequestService.Error += OnFriendRequestResponseError;
        }

        /// <summary>
        /// Example: a search for "ann" sets Page to 1. Calling again with more=true sets Page to 2
        /// and forces useCache to false. A blank query resets nothing about Page; it only clears
        /// the cache and notifies the view.
        /// </summary>
        public virtual void PerformSearch(string query, bool more = false, bool useCache = true)
        {
            lastQueryEmpty = string.IsNullOrWhiteSpace(query);
            if (lastQueryEmpty)
            {
                serviceProvider.SocialSearchFriendService.InvalidateCache();
                InvokeActionOnMainThread(viewManager.OnSearchCleared);
                return;
            }

            if (more)
            {
                Page++;
            }
            else
            {
                Page = 1;
            }
            // Requests for further pages never read from the cache, whatever useCache was passed.
            useCache &= !more;
            serviceProvider.SocialSearchFriendService.SearchGnFriends(query, Page, ResultsPerPage, useCache);
        }

        /// <summary>
        /// The cached relationship is updated to FriendRequestSent before the request goes out, so
        /// a repeated cached search shows the profile as pending.
        /// </summary>
        public virtual void SendFriendRequest(long profileId)
        {
            serviceProvider.SocialSearchFriendService.UpdateCachedProfileRelationshipStatus(profileId, ProfileRelationshipType.FriendRequestSent);
            serviceProvider.FriendRequestService.SendFriendRequestByProfileId(profileId);
        }

        public virtual void InvalidateCache()
        {
            serviceProvider.SocialSearchFriendService.InvalidateCache();
            serviceProvider.FriendRequestService.InvalidateCache();
        }

        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.IsBusy(this, isBusy);
            });
        }

        /// <summary>
        /// Both callbacks run on the main thread. A null result calls onError with null. Photos are
        /// kept in the cache for two days.
        /// </summary>
        public void GetImage(string fileName, CancellationToken token, Action<IBitmap> onImageReceived, Action<Exception> onError)
        {
            userProfilePhotoViewModel.GetProfilePhoto(fileName, (UserProfilePhotoViewModel.GetProfilePhotoResult result) =>
            {
                InvokeActionOnMainThread(() =>
                {
                    if (result != null && result.Error == null)
                    {
                        onImageReceived(result.Photo);
                    }
                    else
                    {
                        onError(result?.Error);
                    }
                });
            }, cancellationToken: token, timeInCache: TimeSpan.FromDays(2));
        }

        protected virtual void OnSearchQueryResponse(object sender, SearchQueryResultResponseEventArgs ev)
        {
            InvokeActionOnMainThread(() =>
            {
                // Checked when the queued action runs rather than when the event fires, so a clear
                // that arrives in between still suppresses the results.
                if (!lastQueryEmpty)
                {
                    var items = ev?.Items?.Select(profile => {
                        // Each row captures its own profile for its send and select actions. The
                        // CustomerSocialProfileId lets the row recognise the user's own profile.
                        return new SearchItem(profile, ev.CustomerSocialProfileId, serviceProvider.BitmapPhotoRepository, () =>
                        {
                            SendFriendRequest(profile.ProfileId);
                        }, () =>
                        {
                            OnProfileSelected(profile);
                        });
                    })?.ToList();
                    // A null item list makes the comparison false, so null and zero items both
                    // lead to a single EmptySearchItem.
                    var isEmpty = !(items?.Count > 0);
                    if (isEmpty)
                    {
                        items = new List<SearchItem>();
                        items.Add(new EmptySearchItem());
                    }
                    // A Page above 1 tells the view these results continue an earlier page.
                    viewManager.OnSearchQueryResponse(ev.Query, items, Page > 1);
                }
            });
        }

        protected void OnProfileSelected(ProfileDetails profile)
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.OnItemSelected(profile);
            });
        }

        protected virtual void OnFriendRequestResponseError(object sender, ResponseErrorEventArgs e)
        {
            // BadRequest shows the first friend-request message; every other status shows the
            // second.
            if (e.StatusCode == HttpStatusCode.BadRequest)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.OnError(this, CommonText.FriendRequestError1);
                });
            }
            else
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.OnError(this, CommonText.FriendRequestError2);
                });
            }
        }

        protected virtual void OnFriendRequestResponse(object sender, FriendRequest e)
        {
        } 

        protected virtual void InvokeActionOnMainThread(Action action)
        {
            viewManager.InvokeActionOnMainThread(action);
        }

        /// <summary>
        /// Detaches the three handlers that InitializeServices attached. Photo loads already
        /// started are not cancelled here.
        /// </summary>
        public void Dispose()
        {
            serviceProvider.SocialSearchFriendService.SearchQueryResultResponse -= OnSearchQueryResponse;
            serviceProvider.FriendRequestService.FriendRequestResponse -= OnFriendRequestResponse;
            serviceProvider.FriendRequestService.Error -= OnFriendRequestResponseError;
        }

    }
}
