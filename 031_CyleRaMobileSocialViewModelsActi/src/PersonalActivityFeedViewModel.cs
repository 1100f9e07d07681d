/*
 * Loads, pages, reloads and deletes entries of the user's own feed, and reports each outcome to a
 * view manager. Every operation is guarded by a busy flag and runs on a Task.Run task. That task
 * checks authentication, turns the social profile id into a feed id and calls the activity feed
 * service. It then updates Items and calls OnActivityFeedUpdated or OnActivityFeedEmpty. An
 * unauthenticated user goes to OnNotAuthenticated and any other exception to OnError. Initialize
 * must be called to subscribe to authentication events, each of which triggers ReloadActivityFeed,
 * and Dispose detaches them. Items, HasMoreItemsToLoad and both flags are written from background
 * tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.ActivityFeed.Client;
using CyleRa.ActivityFeed.Models;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util;
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed
{
    public class PersonalActivityFeedViewModel : IDisposable
    {
        protected readonly IPersonalActivityFeedViewManager viewManager;
        protected readonly IAuthenticationService authenticationService;
        protected readonly ISocialProfileService socialProfileService;
        protected readonly IActivityFeedService activityFeedService;
        protected readonly IBitmapPhotoRepository bitmapPhotoRepository;

        /// <summary>
        /// Shared by GetActivityFeed and ReloadActivityFeed. It is set before the background task
        /// starts and cleared at its end, so a second load requested meanwhile is dropped, not
        /// queued.
        /// </summary>
        protected bool isFetchingActivityFeed;
        /// <summary>
        /// Deletions use their own flag, so a removal can run while a load is in progress.
        /// </summary>
        protected bool isRemovingActivityFeedItem;

        public IBitmapPhotoRepository UserPhotoRepository
        {
            get { return this.bitmapPhotoRepository; }
        }

        public IList<ActivityFeedItem> Items { get; protected set; }
        public int ItemsPerPage { get; protected set; }
        /// <summary>
        /// A null Items counts as zero, so before the first load HasItems is false.
        /// </summary>
        public int ItemsCount { get { return this.Items?.Count ?? 0; } }
        protected bool HasItems { get { return this.ItemsCount > 0; } }

        /// <summary>
        /// Starts true so paging is allowed before any response; afterwards only
        /// UpdateHasMoreItemsToLoad sets it.
        /// </summary>
        public bool HasMoreItemsToLoad { get; protected set; } = true;

        public PersonalActivityFeedViewModel(IPersonalActivityFeedViewManager viewManager,
                                                    IAuthenticationService authenticationService,
                                                    ISocialProfileService socialProfileService,
                                                    IActivityFeedService activityFeedService,
                                                    IBitmapPhotoRepository bitmapPhotoRepository,
                                                    int itemsPerPage = 10)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.socialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(socialProfileService));
            this.activityFeedService = activityFeedService ?? throw new ArgumentNullException(nameof(activityFeedService));
            this.bitmapPhotoRepository = bitmapPhotoRepository ?? throw new ArgumentNullException(nameof(bitmapPhotoRepository));
            this.ItemsPerPage = itemsPerPage;
        }

        /// <summary>
        /// Without this call the view model ignores sign-in and sign-out. Each call adds another
        /// set of handlers, and each Dispose removes one set.
        /// </summary>
        public void Initialize()
        {
            this.authenticationService.AuthenticationSuccess += OnAuthenticationSuccess;
            this.authenticationService.AuthenticationError += OnAuthenticationError;
            this.authenticationService.LogOutSuccess += OnLogOutSuccess;
        }

        /// <summary>
        /// Only detaches the event handlers; a task already started still runs and reports to the
        /// view manager.
        /// </summary>
        public void Dispose()
        {
            this.authenticationService.AuthenticationSuccess -= OnAuthenticationSuccess;
            this.authenticationService.AuthenticationError -= OnAuthenticationError;
            this.authenticationService.LogOutSuccess -= OnLogOutSuccess;
        }

        /// <summary>
        /// With appendToCollection false, the first page replaces Items. With true, the next page
        /// is fetched from the current count and added after the loaded items.
        /// </summary>
        public virtual void GetActivityFeed(bool appendToCollection = false)
        {
            if (this.isFetchingActivityFeed)
            {
                return;
            }

            // With nothing loaded there is nothing to append to, so the call becomes a first-page
            // load.
            if (!this.HasItems)
            {
                appendToCollection = false;
            }

            // Example: with 20 items loaded and ItemsPerPage 10, the offset is 20, so the service
            // is asked for 10 items starting at 20.
            int itemOffset = 0;
            if (appendToCollection)
            {
                itemOffset = this.ItemsCount;
            }

            // The flag is set on the calling thread, before Task.Run, so a call arriving before
            // the task begins is already rejected.
            this.isFetchingActivityFeed = true;
            Task.Run(async () =>
            {
                this.viewManager.IsBusy(this, true);
                try
                {
                    await CheckUserAuthentication();
                    string feedId = await GetUserFeedId();
                    List<ActivityStreamItem> result = await this.activityFeedService.GetFeedActivities(ActivityStreamFeedType.User, feedId, itemOffset, this.ItemsPerPage);

                    IList<ActivityFeedItem> previousItems = this.Items.ListOrEmpty();
                    IList<ActivityFeedItem> resultItems = ActivityFeedUtil.ToActivityFeedItems(feedId, result).ListOrEmpty();

                    // Click handlers are attached before the items are published, so the view
                    // never receives an item without them.
                    SetOnClickActions(resultItems);

                    CollectionChange collectionChange = null;
                    if (appendToCollection)
                    {
                        // Works on a copy so previousItems stays unchanged for
                        // GetCollectionChange, which matches old and new entries by the key from
                        // GetItemKey.
                        List<ActivityFeedItem> newerItems = new List<ActivityFeedItem>(previousItems);
                        newerItems.AddRangeDistinct(resultItems);
                        collectionChange = CollectionUtil.GetCollectionChange(previousItems, newerItems, GetItemKey);
                        this.Items = newerItems;
                    }
                    else
                    {
                        // A replacing load leaves collectionChange null, so the view gets the
                        // whole list and no change set.
                        this.Items = resultItems;
                    }
                    // Judged on the raw count from the service, before conversion. Asking for 10
                    // and getting 10 keeps paging on; getting 7 turns it off.
                    UpdateHasMoreItemsToLoad(this.ItemsPerPage, result?.Count ?? 0);

                    if (this.HasItems)
                    {
                        this.viewManager.OnActivityFeedUpdated(this.Items, collectionChange);
                    }
                    else
                    {
                        this.viewManager.OnActivityFeedEmpty();
                    }
                }
                catch (UserNotAuthenticatedException)
                {
                    this.viewManager.OnNotAuthenticated();
                }
                catch(Exception e)
                {
                    this.viewManager.OnError(e);
                }

                // The catch blocks do not rethrow, so this reset runs after success and after
                // either error path, which lets the next load through.
                this.isFetchingActivityFeed = false;
                this.viewManager.IsBusy(this, false);
            });
        }

        /// <summary>
        /// Refetches from offset 0 enough items to cover every loaded item, then replaces the list
        /// and reports the difference. An empty feed falls back to a plain first-page load.
        /// </summary>
        public virtual void ReloadActivityFeed()
        {
            if (this.isFetchingActivityFeed)
            {
                return;
            }

            if (!this.HasItems)
            {
                this.GetActivityFeed();
                return;
            }

            // Rounds the loaded count up to whole pages and adds one. Example: 23 items with
            // ItemsPerPage 10 give ceil(2.3) = 3 pages, so 30 + 1 = 31; exactly 20 items give 21.
            int itemsToFetch = (int)(Math.Ceiling((float)this.ItemsCount / (float)this.ItemsPerPage) * this.ItemsPerPage) + 1;

            this.isFetchingActivityFeed = true;
            Task.Run(async () =>
            {
                this.viewManager.IsBusy(this, true);
                try
                {
                    await CheckUserAuthentication();
                    string feedId = await GetUserFeedId();
                    List<ActivityStreamItem> result = await this.activityFeedService.GetFeedActivities(ActivityStreamFeedType.User, feedId, 0, itemsToFetch);

                    IList<ActivityFeedItem> previousItems = this.Items.ListOrEmpty();
                    IList<ActivityFeedItem> resultItems = ActivityFeedUtil.ToActivityFeedItems(feedId, result).ListOrEmpty();
                    SetOnClickActions(resultItems);

                    // The diff is taken against the full refetched list, keyed by ActivityId
                    // through GetItemKey, and not against a single page.
                    CollectionChange collectionChange = CollectionUtil.GetCollectionChange(previousItems, resultItems, GetItemKey);

                    this.Items = resultItems;
                    // Measured against itemsToFetch, so with 31 requested, paging stays on only if
                    // all 31 come back.
                    UpdateHasMoreItemsToLoad(itemsToFetch, result?.Count ?? 0);

                    if (this.HasItems)
                    {
                        this.viewManager.OnActivityFeedUpdated(this.Items, collectionChange);
                    }
                    else
                    {
                        this.viewManager.OnActivityFeedEmpty();
                    }
                }
                catch (UserNotAuthenticatedException)
                {
                    this.viewManager.OnNotAuthenticated();
                }
                catch(Exception e)
                {
                    this.viewManager.OnError(e);
                }

                this.isFetchingActivityFeed = false;
                this.viewManager.IsBusy(this, false);
            });
        }

        /// <summary>
        /// Deletes one item on the server, then removes it from Items at the index it had when this
        /// call was made, and reports only that index.
        /// </summary>
        public virtual void RemoveActivityFeedItem(ActivityFeedItem item)
        {
            int itemDeletionIndex = this.Items?.IndexOf(item) ?? -1;
            // A missing item, a null Items (index -1) or a removal already in progress is ignored
            // without any callback to the view manager.
            if (item == null || itemDeletionIndex == -1 || this.isRemovingActivityFeedItem)
            {
                return;
            }
            this.isRemovingActivityFeedItem = true;
            Task.Run(async () =>
            {
                this.viewManager.IsBusy(this, true);
                try
                {
                    await CheckUserAuthentication();
                    string feedId = await GetUserFeedId();
                    // Items changes only after the service delete returns; if the delete throws,
                    // the list stays as it was and the error goes to OnError.
                    await this.activityFeedService.DeleteActivity(ActivityStreamFeedType.User, feedId, item.ActivityId);

                    this.Items?.RemoveAt(itemDeletionIndex);

                    CollectionChange collectionChange = new CollectionChange(new List<int>{ itemDeletionIndex }, null);

                    if (this.HasItems)
                    {
                        this.viewManager.OnActivityFeedUpdated(this.Items, collectionChange);
                    }
                    else
                    {
                        this.viewManager.OnActivityFeedEmpty();
                    }
                }
                catch (UserNotAuthenticatedException)
                {
                    this.viewManager.OnNotAuthenticated();
                }
                catch(Exception e)
                {
                    this.viewManager.OnError(e);
                }

                this.isRemovingActivityFeedItem = false;
                this.viewManager.IsBusy(this, false);
            });
        }

        /// <summary>
        /// Null or empty destinations are ignored, so an item without a link does nothing when
        /// clicked.
        /// </summary>
        public virtual void OpenDestination(string destinationUrl)
        {
            if (!string.IsNullOrEmpty(destinationUrl))
            {
                this.viewManager.OnOpenDestination(destinationUrl);
            }
        }

        public virtual string GetUserPhotoUrl(Cylera.Social.Model.ProfileBase profile)
        {
            return this.UserPhotoRepository.GetPhotoWebUrl(profile?.AvatarUrl);
        }

        /// <summary>
        /// Prefers the item's own photo address. If that is null or empty, it builds one from the
        /// facility id, using 0 when the item is null.
        /// </summary>
        public virtual string GetFacilityPhotoUrl(ReservationActivityItem item)
        {
            string facilityPhotoUrl = item?.FacilityPhotoUrl;
            if (string.IsNullOrEmpty(facilityPhotoUrl))
            {
                return ResourceUtil.GetFacilityPhotoUrl((item?.FacilityId ?? 0).ToString());
            }
            return facilityPhotoUrl;
        }

        /// <summary>
        /// Any count at or above the request means another page may exist; a short page means the
        /// feed has ended.
        /// </summary>
        protected virtual void UpdateHasMoreItemsToLoad(int itemCountRequested, int itemCountReceived)
        {
            this.HasMoreItemsToLoad = itemCountReceived >= itemCountRequested; // "Greater than" should not be possible
        }

        /// <summary>
        /// The feed id is the social profile id as text, fetched again on every operation rather
        /// than kept.
        /// </summary>
        protected virtual async Task<string> GetUserFeedId()
        {
            long? socialProfileId = await this.socialProfileService.GetSocialProfileId();
            return socialProfileId.ToString();
        }

        // Throws
        protected virtual async Task CheckUserAuthentication()
        {
            if(!await this.authenticationService.IsAuthenticated())
            {
                throw new UserNotAuthenticatedException();
            }
        }

        /// <summary>
        /// Each closure reads the destination when clicked, not when attached. Because a foreach
        /// variable is fresh on every pass, each handler keeps its own item.
        /// </summary>
        protected virtual void SetOnClickActions(IList<ActivityFeedItem> items)
        {
            if (items == null)
            {
                return;
            }

            foreach(ActivityFeedItem item in items)
            {
                item.OnClick = () => OpenDestination(item.DestinationUrl);
                // This is not recursion: it calls the ItemAction overload to wire the item's
                // nested actions.
                SetOnClickActions(item.Actions);

                // The two type checks are independent, so an item matching both gets both the
                // profile handler and the facility handler.
                if (item is ReservationInviteActivityItem) {
                    ReservationInviteActivityItem reservationInviteItem = item as ReservationInviteActivityItem;
                    reservationInviteItem.ProfileOnClick = () => OpenDestination(reservationInviteItem.ProfileDestinationUrl);
                }

                if (item is ReservationActivityItem) {
                    ReservationActivityItem reservationItem = item as ReservationActivityItem;
                    reservationItem.FacilityOnClick = () => OpenDestination(reservationItem.FacilityDestinationUrl);
                }
            }
        }

        protected virtual void SetOnClickActions(IList<ItemAction> itemActions)
        {
            if (itemActions == null)
            {
                return;
            }

            foreach (ItemAction itemAction in itemActions)
            {
                // Only ActivityItemAction entries get a handler; other action types are left as
                // they are.
                if (itemAction is ActivityItemAction activityAction)
                {
                    activityAction.OnClick = () => OpenDestination(activityAction.DestinationUrl);
                }                
            }
        }

        protected virtual string GetItemKey(ActivityFeedItem item)
        {
            return item?.ActivityId;
        }

        /// <summary>
        /// All three authentication events reload the feed. After sign-out, the reload still passes
        /// through CheckUserAuthentication, so an unauthenticated user ends in OnNotAuthenticated;
        /// a reload is dropped if a load is already running.
        /// </summary>
        protected virtual void OnAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            this.ReloadActivityFeed();
        }

        protected virtual void OnAuthenticationError(object sender, AuthenticationErrorEventArgs e)
        {
            this.ReloadActivityFeed();
        }

        protected virtual void OnLogOutSuccess(object sender, LogOutSuccessEventArgs e)
        {
            this.ReloadActivityFeed();
        }

        /// <summary>
        /// This type never leaves the class, because every operation catches it.
        /// </summary>
        class UserNotAuthenticatedException : Exception
        {
            public UserNotAuthenticatedException() : base()
            {

            }
        }
    }
}
