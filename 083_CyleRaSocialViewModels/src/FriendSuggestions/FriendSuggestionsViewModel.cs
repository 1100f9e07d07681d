/*
 * Drives a paged list of friend suggestions and relays its results to a view manager. Initialize
 * resets the page, clears the friend-request cache and subscribes to the service events, so it
 * must run before any load. LoadFriendSuggestions marks the view busy and asks the service for a
 * page. The answer arrives later through the FriendSuggestionsResponse event, whose handler turns
 * each profile into a SearchItem and hands the list to the view on the main thread. Error events
 * become view messages, and Dispose removes the same four handlers.
 */
using System;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Mobile.Services.Authentication;
using System.Net;
using CyleRa.Social.Media;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.ViewModels.SearchFriend;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Social.ViewModels.FriendSuggestions
{
    public class FriendSuggestionsViewModel : IDisposable
    {
        protected readonly IFriendSuggestionsViewManager viewManager;
        protected readonly IFriendSuggestionsServiceProvider serviceProvider;
        /// <summary>
        /// One-based number of the last requested page; the response handler reads it to tell the
        /// view whether to append (page &gt; 1) or replace.
        /// </summary>
        protected int page;
        protected readonly int resultsPerPage;

        public FriendSuggestionsViewModel(IFriendSuggestionsViewManager viewManager, IFriendSuggestionsServiceProvider serviceProvider, int resultsPerPage = 10)
        {
            this.viewManager = viewManager;
            this.serviceProvider = serviceProvider;
            this.resultsPerPage = resultsPerPage;
        }

        /// <summary>
        /// Example with 10 results per page: after Initialize, page is 1; loadMore true moves it to
        /// 2 and requests items 11–20; loadMore false goes back to 1. Busy stays on until the
        /// response or an error handler clears it.
        /// </summary>
        public virtual void LoadFriendSuggestions(bool loadMore = false)
        {
            IsBusy(true);

            if (loadMore)
            {
                page++;
            }
            else
            {
                page = 1;
            }

            this.serviceProvider.FriendRequestService.LoadFriendSuggestions(page, resultsPerPage);
        }

        public virtual void DeleteSuggestedFriend(long profileId)
        {
            this.serviceProvider.FriendRequestService.DeleteFriendSuggestion(profileId);
        }

        /// <summary>
        /// Each call adds the handlers again, so one instance should be initialized once; a second
        /// call would make every response run the handlers twice.
        /// </summary>
        public virtual void Initialize()
        {
            this.page = 1;

            InvalidateCache();

            InitializeServices();
        }

        protected virtual void InitializeServices()
        {
            this.serviceProvider.AuthenticationService.LogOutSuccess += OnLogOutSuccess;

            this.serviceProvider.FriendRequestService.FriendSuggestionsResponse += OnFriendSuggestionsResponse;
            this.serviceProvider.FriendRequestService.Error += OnError;
            this.serviceProvider.FriendRequestService.UserNotAuthenticatedError += OnUserNotAuthenticatedError;
        }

        protected virtual void OnUserNotAuthenticatedError(object sender, EventArgs e)
        {
            IsBusy(false);
            InvokeActionOnMainThread(this.viewManager.OnUserNotAuthenticatedError);
        }

        /// <summary>
        /// All view calls, including this one, go through the view manager's main-thread dispatcher
        /// rather than being made directly from the service callback.
        /// </summary>
        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() =>
            {
                this.viewManager.IsBusy(this, isBusy);
            });
        }

        protected virtual void InvokeActionOnMainThread(Action action)
        {
            this.viewManager.InvokeActionOnMainThread(action);
        }

        /// <summary>
        /// A 400 Bad Request status gives FriendRequestError1; null arguments or any other status
        /// give FriendRequestError2. Busy is cleared after the message is queued.
        /// </summary>
        protected virtual void OnError(object sender, ResponseErrorEventArgs e)
        {
            if (e != null && e.StatusCode == HttpStatusCode.BadRequest)
            {
                InvokeActionOnMainThread(() =>
                {
                    this.viewManager.OnError(this, CommonText.FriendRequestError1);
                });
            }
            else
            {
                InvokeActionOnMainThread(() =>
                {
                    this.viewManager.OnError(this, CommonText.FriendRequestError2);
                });
            }

            IsBusy(false);
        }

        protected virtual void OnRequestResponseErrorList(object sender, ResponseErrorEventArgs[] e)
        {
            OnError(this, null);
            IsBusy(false);
        }

        /// <summary>
        /// Each SearchItem gets two callbacks that capture its own profile: the first sends a
        /// friend request to that profile id, the second reports the profile as selected.
        /// </summary>
        protected virtual void OnFriendSuggestionsResponse(object sender, Cylera.Social.Model.PaginationWrapper<ProfileDetails> e)
        {
            var profiles = e?.Items?.Select(profile => new SearchItem(
                profile,
                null,
                serviceProvider.BitmapPhotoRepository,
                () =>
                {
                    SendFriendRequest(profile.ProfileId);
                },
                () =>
                {
                    OnProfileSelected(profile);
                }))?.ToList();

            // A null response, null Items or zero items all become an empty list, so the view is
            // still called and can clear or stop its loading state.
            if (!(profiles?.Count > 0))
            {
                profiles = new List<SearchItem>();
            }

            InvokeActionOnMainThread(() =>
            {
                this.viewManager.OnResult(profiles,
                    page > 1);

                // Called inside the dispatched action, so it queues a second main-thread dispatch
                // after the results are delivered.
                IsBusy(false);
            });
        }

        public virtual void SendFriendRequest(long profileId)
        {
            // The cached relationship status is marked as request-sent before the request itself
            // is issued.
            serviceProvider.SocialSearchFriendService.UpdateCachedProfileRelationshipStatus(profileId, ProfileRelationshipType.FriendRequestSent);

            serviceProvider.FriendRequestService.SendFriendRequestByProfileId(profileId);
        }

        protected void OnProfileSelected(ProfileDetails profile)
        {
            InvokeActionOnMainThread(() =>
            {
                this.viewManager.OnItemSelected(profile);
            });
        }

        protected virtual void OnLogOutSuccess(object sender, Cylera.Mobile.Services.AuthenticationService.LogOutSuccessEventArgs e)
        {
            // Null-conditional access keeps logout handling from throwing if the provider or its
            // friend-request service is absent.
            this.serviceProvider?.FriendRequestService?.InvalidateCache();
        }

        protected virtual void InvalidateCache()
        {
            this.serviceProvider.FriendRequestService.InvalidateCache();
        }

        /// <summary>
        /// Removes exactly the handlers InitializeServices added; without this the services keep a
        /// reference to this instance and keep calling its handlers.
        /// </summary>
        public void Dispose()
        {
            this.serviceProvider.AuthenticationService.LogOutSuccess -= OnLogOutSuccess;

            this.serviceProvider.FriendRequestService.FriendSuggestionsResponse -= OnFriendSuggestionsResponse;
            this.serviceProvider.FriendRequestService.Error -= OnError;
            this.serviceProvider.FriendRequestService.UserNotAuthenticatedError -= OnUserNotAuthenticatedError;
        }
    }
}
