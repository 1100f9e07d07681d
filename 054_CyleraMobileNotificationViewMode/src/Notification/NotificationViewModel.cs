/*
 * Turns paged notification responses from the notification service into a flat list of display
 * rows: headers, notifications, a loader and suggestion rows. That list lives in the view
 * manager's data manager, and this class keeps the view in step with it. Refresh and Load start
 * LoadAsync on a background task. A forced load resets paging and header state, refreshes the
 * unseen count, fetches the first page and marks everything as seen, while LoadMore reuses the
 * same request with FromId to append the next page. Every view call goes through
 * InvokeOnMainThread, and the callbacks set in ToNotificationItem route clicks, deletes and option
 * menus back into this class.
 */
using Cylera.Mobile.Notification.Model;
using Cylera.Mobile.Notification.Model.Contract;
using Cylera.Mobile.Notification.Model.Service;
using Cylera.Notifications.Model;
using Cylera.Notifications.Model.Interfaces;
using MomentSharp;
using System;
using System.Threading.Tasks;
using DisplayExtension = MomentSharp.Display;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    public class NotificationViewModel : IDisposable
    {
        /// <summary>
        /// Passes straight through to the view manager's data manager, so the getter returns null
        /// and the setter is ignored when there is no data manager.
        /// </summary>
        protected IList<BaseNotificationItem> Items
        {
            get => viewManager?.DataManager?.Items;
            set
            {
                if (viewManager?.DataManager != null)
                {
                    viewManager.DataManager.Items = value;
                }
            }
        }

        protected INotificationService notificationService;
        protected INotificationGeneralProvider generalProvider;
        protected INotificationViewManager viewManager;

        /// <summary>
        /// Static, so one value is shared by every instance. The constructor and ClearCache set it,
        /// and the next Refresh on any instance consumes it.
        /// </summary>
        protected static bool forceRefresh;
        protected DateTimeOffset? lastRefresh;
        protected int maxTimeOffset;

        protected int initialLoadLimit;
        protected int continuousLoadLimit;
        protected int recentDaysCount;
        protected NotificationRequest notificationRequest;

        /// <summary>
        /// These stay set across appended pages, so each header is added at most once until a
        /// forced load clears them.
        /// </summary>
        protected bool hasRecentHeader = false;
        protected bool hasEarlierHeader = false;

        protected virtual string DefaultCourseImageUrl => "http://assets.example/compete-v1/images/defaultcourse.png";
        protected virtual string DefaultNotificationImageUrl => "http://assets.example/compete-v1/images/generic_notification.png";

        /// <summary>
        /// Arguments are checked in this order, so a non-positive maxTimeOffset throws before any
        /// null service is reported. Building an instance also forces the next Refresh to reload.
        /// </summary>
        public NotificationViewModel(
            INotificationViewManager viewManager, INotificationService notificationService, INotificationGeneralProvider generalProvider,
            int initialLoadLimit = 15, int continuousLoadLimit = 5, int recentDaysCount = 1, int maxTimeOffset = 2)
        {
            NotificationViewModel.forceRefresh = true;
            this.maxTimeOffset = ((maxTimeOffset <= 0) ? throw new ArgumentOutOfRangeException("maxTimeOffset") : maxTimeOffset);
            this.notificationService = ((notificationService == null) ? throw new ArgumentNullException("notificationService") : notificationService);
            this.generalProvider = ((generalProvider == null) ? throw new ArgumentNullException("generalProvider") : generalProvider);
            this.viewManager = ((viewManager == null) ? throw new ArgumentNullException("viewManager") : viewManager);
            this.initialLoadLimit = ((initialLoadLimit <= 0) ? throw new ArgumentOutOfRangeException("initialLoadLimit") : initialLoadLimit);
            this.continuousLoadLimit = ((continuousLoadLimit <= 0) ? throw new ArgumentOutOfRangeException("continuousLoadLimit") : continuousLoadLimit);
            this.recentDaysCount = (recentDaysCount <= 0) ? throw new ArgumentOutOfRangeException("recentDaysCount") : recentDaysCount;
        }

        /// <summary>
        /// A non-positive continuous limit throws, but a non-positive initial limit is silently
        /// ignored and the old value is kept.
        /// </summary>
        public virtual void SetLimits(int initialLoadLimit, int continuousLoadLimit) 
        {
            this.continuousLoadLimit = (continuousLoadLimit <= 0) ? throw new ArgumentOutOfRangeException("continuousLoadLimit") : continuousLoadLimit;
            if (initialLoadLimit > 0) { this.initialLoadLimit = initialLoadLimit; }
        }

        /// <summary>
        /// Later pages reuse the same request object with only Limit changed, so Offset and any
        /// FromId set by LoadMore carry over. With the defaults, the first request is Offset 0,
        /// Limit 15 and later ones use Limit 5.
        /// </summary>
        protected virtual NotificationRequest GetNotificationRequest(NotificationRequest previous)
        {
            if (previous == null)
            {
                return new NotificationRequest { Offset = 0, Limit = initialLoadLimit };
            }

            previous.Limit = continuousLoadLimit;
            return previous;
        }

        public virtual void Refresh()
        {
            // When lastRefresh is null the time difference is null and the comparison is false, so
            // only the force flag can trigger the very first load. With maxTimeOffset 2, a refresh
            // 3 minutes after the last load reloads.
            if (forceRefresh || (DateTimeOffset.Now - lastRefresh)?.TotalMinutes > maxTimeOffset)
            {
                NotificationViewModel.forceRefresh = false;
                Load(true);
            }
        }

        /// <summary>
        /// Fire-and-forget: the caller isn't told when the load finishes, and errors surface only
        /// through HandleError.
        /// </summary>
        public virtual void Load(bool force = false) => Task.Run(() => LoadAsync(force));
        protected virtual async Task LoadAsync(bool force = false)
        {
            // Set before the request is sent, so a failed load still counts as recent for
            // Refresh's timing check.
            lastRefresh = DateTimeOffset.Now;
            if (force) { IsBusy(true); }
            try
            {
                if (force) { await RefreshNotificationCount(); }

                if (force)
                {
                    // Clearing the request makes GetNotificationRequest start again from offset 0
                    // with the initial limit.
                    notificationRequest = null;
                    hasRecentHeader = false;
                    hasEarlierHeader = false;
                }
                notificationRequest = GetNotificationRequest(notificationRequest);
                var items = await notificationService.GetNotificaitonsAsync(notificationRequest);

                // Marking as seen is started without waiting and without the busy indicator or a
                // reload, because waitForResult is false.
                if (force) { MarkAllAsSeen(waitForResult: false); }

                RefreshItems(items, notificationRequest, force);
            }
            catch (Exception e) { HandleError(e); }

            // Reached after both success and a handled error, so the busy indicator is always
            // cleared. A non-forced load never turned it on.
            IsBusy(false);
        }

        protected virtual async Task RefreshNotificationCount()
        {
            var countResponse = await notificationService.GetNotificationCountAsync();
            OnUnSeenNotificationsCountRefreshed(countResponse);
        }

        /// <summary>
        /// Builds the page's rows on the calling background thread. A forced load replaces Items
        /// entirely, while an appended page is merged into Items on the main thread.
        /// </summary>
        protected virtual void RefreshItems(IList<CustomerNotificationResponse> items, NotificationRequest nRequest, bool force)
        {
            items = items ?? new List<CustomerNotificationResponse>();

            var list = new List<BaseNotificationItem>();

            // A notification counts as recent if its time is within the last recentDaysCount days.
            // With the default of 1, anything from the past 24 hours goes under "Recent".
            DateTime recentRange = DateTime.UtcNow.AddDays(-recentDaysCount);

            for (int i = 0; i < items.Count; i++)
            {
                CustomerNotificationResponse item = items[i];
                var notificationItem = ToNotificationItem(item);

                // Join group items together 
                if (notificationItem is CompetitionJoinedNotificationItem && CondenseJoinNotifications(notificationItem as CompetitionJoinedNotificationItem, list))
                { continue; }
                else if (notificationItem != null)
                {
                    // Add recent/earlier header
                    var isRecent = item.Time > recentRange;
                    // The responses are assumed to arrive newest first. The first recent item adds
                    // the Recent header and the first older one adds the Earlier header.
                    if (!hasRecentHeader && isRecent)
                    {
                        hasRecentHeader = true;
                        list.Add(new RecentHeaderNotificationItem { Title = "Recent" });
                    }
                    else if (!isRecent && !hasEarlierHeader)
                    {
                        hasEarlierHeader = true;
                        list.Add(new EarlierHeaderNotificationItem { Title = "Earlier" });
                    }

                    if (notificationItem is NotificationItem notif)
                    {
                        notif.Id = item.Id;
                        notif.TimeFormatted = GetNotificationTimeFormatted(item?.Time);
                    }
                    list.Add(notificationItem);
                }
            }

            // Add loading more item or suggested
            if (force)
            {
                // The trailing row is chosen by the raw response count, before joins are
                // condensed. With limit 15, 15 responses add a loader whose action is LoadMore; 10
                // responses add suggested friends; and no rows at all show the empty item plus
                // suggestions.
                if (list.Count == 0)
                {
                    list.Add(new EmptyNotificationItem());
                    list.Add(new SuggestedFriendsNotificationItem());
                }
                else if (items.Count == nRequest.Limit)
                {
                    list.Add(new LoadingMoreNotificationItem { LoadMoreDataAction = LoadMore });
                }
                else if (items.Count < nRequest.Limit)
                {
                    list.Add(new SuggestedFriendsNotificationItem());
                }
                Items = list;
            }
            else
            {
                InvokeOnMainThread(() =>
                {
                // The old loader row is removed first so the new page is appended in its place.
                if (Items?.LastOrDefault() is LoadingMoreNotificationItem loader) { Items.Remove(loader); }

                if (items.Count == nRequest.Limit)
                {
                    list.Add(new LoadingMoreNotificationItem { LoadMoreDataAction = LoadMore });
                }
                else
                {
                    list.Add(new SuggestedFriendsNotificationItem());
                }

                foreach (var notificationItem in list)
                {
                    if (notificationItem is NotificationItem notif)
                    {
                        // Rows whose Id is already in Items are skipped, so a page that overlaps
                        // the previous one adds no duplicates. Non-notification rows such as
                        // headers, the loader and suggestions are always added.
                        if (Items.Where(oldNotif => oldNotif is NotificationItem && ((NotificationItem)oldNotif).Id == notif.Id).Count() == 0)
                        {
                            Items.Add(notificationItem);
                        }
                    }
                    else
                    {
                        Items.Add(notificationItem);
                    }
                }
                });
            }
            // Queued after the merge, so for appended pages the view refreshes only after the
            // main-thread merge above has run.
            InvokeOnMainThread(() => { viewManager?.RefreshItems(); });
        }

        /// <summary>
        /// Merges a join notification into an earlier join row on this page for the same
        /// competition search code, compared without regard to case. It returns true when merged,
        /// so the caller drops the new row.
        /// </summary>
        protected virtual bool CondenseJoinNotifications(CompetitionJoinedNotificationItem notif, List<BaseNotificationItem> list)
        {
            foreach (var item in list.OfType<CompetitionJoinedNotificationItem>())
            {
                if (item.CompetitionSearchCode.Equals(notif.CompetitionSearchCode, StringComparison.OrdinalIgnoreCase))
                {
                    // MessageHighlights begins as [name, competition, "competition"], so after one
                    // merge it holds 4 entries and the message reads "new and first".
                    item.MessageHighlights.Insert(0, notif.NewPlayerName);
                    if (item.MessageHighlights.Count > 4)
                    {
                        // After a second merge the highlights are [n2, n1, n0, competition,
                        // "competition"]. The loop covers indices 1 to Count-3, giving "n0, n1,
                        // and n2 have joined…"; the last two entries are never listed as names.
                        var names = $"and {item.MessageHighlights[0]}";
                        for (int i = 1; i < item.MessageHighlights.Count-2; i++)
                        { names = $"{item.MessageHighlights[i]}, {names}"; }
                        item.Message = $"{names} have joined your competition:\n{item.CompetitionName}" ?? "";
                    }
                    else
                    {
                        var names = $"{notif.NewPlayerName} and {item.NewPlayerName}";
                        item.Message = $"{names} have joined your competition:\n{item.CompetitionName}";
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pages from the last notification row shown. A null Id is used when no notification row
        /// exists yet.
        /// </summary>
        protected virtual void LoadMore()
        {
            var last = Items?.LastOrDefault(x => x is NotificationItem) as NotificationItem;
            notificationRequest.FromId = last?.Id;
            Load(force: false);
        }

        protected virtual void MarkAllAsRead() => Task.Run(MarkAllAsReadAsync);
        protected virtual void MarkAllAsSeen(bool waitForResult = true) => Task.Run(() => MarkAllAsSeenAsync(waitForResult));

        protected virtual async Task MarkAllAsReadAsync()
        {
            IsBusy(true);
            try
            {
                await notificationService.MarkAllReadNotificationsAsync();
            }
            catch (Exception e) { HandleError(e); }
            IsBusy(false);
            // Reloads from scratch even when marking failed, so the list always reflects the
            // server's state afterwards.
            Load(force: true);
        }

        /// <summary>
        /// With waitForResult true, the busy indicator is shown and a forced reload follows. With
        /// false, as used inside LoadAsync, only the service call runs.
        /// </summary>
        protected virtual async Task MarkAllAsSeenAsync(bool waitForResult = true)
        {
            if (waitForResult)
            {
                IsBusy(true);
            }
            try
            {
                await notificationService.MarkAllSeenNotificationsAsync();

            }
            catch (Exception e) { HandleError(e); }
            if (waitForResult)
            {
                IsBusy(false);
                Load(force: true);
            }
        }

        protected virtual void IsBusy(bool busy) => InvokeOnMainThread(() => { viewManager?.IsBusy(busy); });
        protected virtual void HandleError(Exception ex) => InvokeOnMainThread(() => { viewManager?.ShowMessage("Error", ex.Message); });
        /// <summary>
        /// Every view interaction is marshalled through the view manager. Once Dispose has cleared
        /// it, these calls do nothing.
        /// </summary>
        protected virtual void InvokeOnMainThread(Action action) => viewManager?.InvokeActionOnMainThread(() => { action?.Invoke(); });

        /// <summary>
        /// Picks a row type by the runtime type of response.Data and builds its message,
        /// highlights, initials and image. Unknown types fall back to a generic row showing
        /// DefaultDescription.
        /// </summary>
        public virtual BaseNotificationItem ToNotificationItem(CustomerNotificationResponse response)
        {
            var model = response?.Data;
            BaseNotificationItem item = null;

            if (model is CustomerNotificationFriendRequest friendRequest)
            {
                var sender = friendRequest?.Sender;
                var senderName = GetFullName(sender);

                item = new FriendRequestNotificationItem
                {
                    Initials = FormatInitials(senderName),
                    ImageUrl = GetUserImageUrl(sender?.Avatar),
                    Message = $"You received a friend request from:\n{senderName}",
                    MessageHighlights = new List<string> { senderName, "friend request" }
                };
            }
            else if (model is CustomerNotificationCompetitionInvite competitionInvite)
            {
                var sender = competitionInvite?.Sender;
                var senderName = GetFullName(sender);

                var competitionName = competitionInvite?.Competition?.Name ?? string.Empty;
                // Uses the overridable default course image when the competition or its course has
                // no image URL.
                var imageUrl = competitionInvite?.Competition?.Course?.ImageUrl ?? DefaultCourseImageUrl;

                item = new CompetitionInviteNotificationItem
                {
                    Initials = FormatInitials(competitionName),
                    ImageUrl = imageUrl,
                    Message = $"{senderName} invited you to join a competition:\n{competitionName}",
                    MessageHighlights = new List<string> { senderName, competitionName, "competition" }
                };
            }
            else if (model is CustomerNotificationCompetitionJoined joinCompetition)
            {
                var customer = joinCompetition?.Customer;
                var customerName = GetFullName(customer);
                var competitionName = joinCompetition?.Competition?.Name ?? string.Empty;

                item = new CompetitionJoinedNotificationItem
                {
                    Initials = FormatInitials(customerName),
                    ImageUrl = GetUserImageUrl(customer?.Avatar),
                    CompetitionSearchCode = joinCompetition?.Competition?.EasySearchCode,
                    NewPlayerName = customerName,
                    CompetitionName = competitionName,
                    Message = $"{customerName} has joined your competition:\n{competitionName}",
                    MessageHighlights = new List<string> { customerName, competitionName, "competition" }
                };
            }
            else if (model is CustomerNotificationCompetitionUpdate compUpdateModel)
            {
                var imageUrl = compUpdateModel?.Competition?.Course?.ImageUrl ?? DefaultCourseImageUrl;
                var competitionName = compUpdateModel?.Competition?.Name ?? string.Empty;
                // The doubled braces leave a literal {0} in the template, which string.Format
                // later fills with the competition name.
                var message = $"Competition {{0}} has been updated";
                List<string> highlights = new List<string>{ competitionName };

                var compUpdateItem = new CompetitionUpdateNotificationItem();
                if (compUpdateModel is CustomerNotificationCompetitionAutoAwarded)
                {
                    compUpdateItem = new CompetitionAutoAwardedNotificationItem();
                    message = $"Competition {{0}} has been awarded";
                }
                else if (compUpdateModel is CustomerNotificationCompetitionAwarded)
                {
                    compUpdateItem = new CompetitionAwardedNotificationItem();
                    message = $"Competition {{0}} has been awarded";
                }
                else if (compUpdateModel is CustomerNotificationCompetitionCancelled)
                { 
                    compUpdateItem = new CompetitionCancelledNotificationItem();
                    message = $"Competition {{0}} has been cancelled";
                }
                else if (compUpdateModel is CustomerNotificationCompetitionExpired)
                { 
                    compUpdateItem = new CompetitionExpiredNotificationItem();
                    message = $"Competition {{0}} has ended";
                }
                else if (compUpdateModel is CustomerNotificationCompetitionStarted)
                {
                    item = new CompetitionStartedNotificationItem();
                    message = $"Competition {{0}} has started";
                }
                compUpdateItem.ImageUrl = imageUrl;
                compUpdateItem.Message = string.Format(message, competitionName);
                compUpdateItem.MessageHighlights = highlights;
                // Whatever was assigned in the branches above, item ends up as compUpdateItem,
                // with the shared image, formatted message and highlights.
                item = compUpdateItem;
            }
            else if (model is CustomerNotificationGroupScoringInvite groupInviteModel)
            {
                var sender = groupInviteModel.SentByName;
                var imageUrl = GetUserImageUrl(groupInviteModel.SentByImageUrl);

                item = new GroupScoringInviteNotificationItem
                {
                    Initials = FormatInitials(sender),
                    ImageUrl = imageUrl,
                    Message = $"{sender} invited you to a group round",
                    MessageHighlights = new List<string> { sender }
                };
            }
            else if (model is CustomerNotificationGroupScoringRemoved groupRemovedModel)
            {
                var captain = groupRemovedModel.CaptainName;
                var imageUrl = GetUserImageUrl(groupRemovedModel.CaptainImageUrl);

                item = new GroupScoringRemovedGolferItem
                {
                    Initials = FormatInitials(captain),
                    ImageUrl = imageUrl,
                    Message = $"{captain} removed you from a group round at {groupRemovedModel.GolfCourseName}.",
                    MessageHighlights = new List<string> { captain, groupRemovedModel.GolfCourseName }
                };
            }
            else if (model is CustomerNotificationGroupScoringJoined groupJoinedModel)
            {
                var joiner = groupJoinedModel.CustomerJoinedName;
                var imageUrl = GetUserImageUrl(groupJoinedModel.CustomerJoinedImageUrl);

                item = new GroupScoringJoinedItem
                {
                    Initials = FormatInitials(joiner),
                    ImageUrl = imageUrl,
                    Message = $"{joiner} joined your group round at {groupJoinedModel.GolfCourseName}.",
                    MessageHighlights = new List<string> { joiner, groupJoinedModel.GolfCourseName },
                };
            }
            else
            {
                var message = response?.DefaultDescription;
                var imageUrl = DefaultNotificationImageUrl;

                item = new NotificationItem
                {
                    ImageUrl = imageUrl,
                    Message = message
                };
            }

            if (item is NotificationItem notif)
            {
                // A missing response is treated as already read and seen, so no unread styling is
                // shown.
                notif.IsRead = response?.IsRead ?? true;
                notif.IsSeen = response?.IsSeen ?? true;
                // Each lambda captures this response and row, so the row's delete, click and
                // options act on their own notification.
                notif.DeleteAction = () => DeleteNotification(response?.Id, notif);
                notif.ClickAction = () => OnItemClick(response);
                notif.ShowMoreOptionsAction = () => ShowMoreOptions(response, notif);
            }

            return item;
        }


        protected virtual void ShowMoreOptions(CustomerNotificationResponse response, NotificationItem notificationItem)
        {
            IList<NotificationOption> options = new List<NotificationOption>
            { new NotificationOption { Tile="Delete", ClickAction = () => DeleteNotification(response?.Id, notificationItem), Type = NotificationOptionType.Delete }, };

            ShowMoreOptions(options);
        }
        /// <summary>
        /// Appends a Cancel entry to whatever list the caller built before showing it, so callers
        /// don't add Cancel themselves.
        /// </summary>
        protected virtual void ShowMoreOptions(IList<NotificationOption> options)
        {
            options?.Add(new NotificationOption { Tile = "Cancel", Type = NotificationOptionType.Cancel });
            InvokeOnMainThread(() => { viewManager?.ShowMoreOptions(options); });
        }

        public virtual void ShowNotificationOptions()
        {
            IList<NotificationOption> options = new List<NotificationOption>
            {
                new NotificationOption { Tile="Mark all as read", ClickAction = () => MarkAllAsRead() },
                new NotificationOption { Tile="Mark all as seen", ClickAction = () => MarkAllAsSeen(waitForResult: true) },
            };
            ShowMoreOptions(options);
        }

        protected virtual void OnItemClick(CustomerNotificationResponse response)
        {
            // The view reacts immediately, while marking as read runs in the background by
            // ActivityId without waiting for the result.
            InvokeOnMainThread(() => { viewManager?.OnNotificationClicked(response); });
            Task.Run(() => MarkNotificationAsReadAsync(response?.ActivityId));
        }

        protected virtual async Task MarkNotificationAsReadAsync(string activityId)
        {
            await notificationService?.MarkReadNotificationSetByIdsAsync(new NotificationMarkerRequest { NotificationActivityIds = new List<string> { activityId } });
        }
        protected virtual void DeleteNotification(Guid? id, NotificationItem notificationItem)
        {
            // IndexOf is -1 when the row is no longer in Items. This check also leaves a row at
            // index 0 untouched.
            var notifPos = Items.IndexOf(notificationItem);
            if(notifPos > 0)
            {
                var notifList = Items.Where(x => x is NotificationItem).ToList();
                int recentCount = notifList.Count((x) => (x as NotificationItem).IsRecent);
                // Counts only notification rows. Headers and the loader are excluded, so the
                // difference is the number of non-recent notifications.
                int earlierCount = Math.Abs(notifList.Count - recentCount);

                List<int> deleteActions = new List<int> { notifPos };

                // If the row being deleted is the last one in its group, that group's header is
                // removed with it.
                if (notificationItem.IsRecent && recentCount - 1 == 0 && TryToGetHeaderPos<RecentHeaderNotificationItem>(out int rHeaderPos))
                {
                    deleteActions.Add(rHeaderPos);
                }
                else if (!notificationItem.IsRecent && earlierCount - 1 == 0 && TryToGetHeaderPos<EarlierHeaderNotificationItem>(out int eHeaderPos))
                {
                    deleteActions.Add(eHeaderPos);
                }

                // The row disappears locally first, then the server delete is started in the
                // background and its outcome isn't observed.
                DeleteElementsAtPositions(deleteActions);

                Task.Run(() => DeleteNotificationAsync(id));
            }
        }

        protected virtual void DeleteElementsAtPositions(List<int> positions)
        {
            positions = positions ?? new List<int>();


            // Removing from the highest index down keeps the remaining indices valid. For example,
            // [1, 4] removes 4, then 1.
            positions.Sort();
            positions.Reverse();
            foreach (var pos in positions)
            {
                Items.RemoveAt(pos);
            }
            

            if (Items.Count == 0)
            {
                // An emptied list is replaced by the empty-state row and fully refreshed instead
                // of animating the deletions.
                Items = new List<BaseNotificationItem> { new EmptyNotificationItem() };
                InvokeOnMainThread(() => { viewManager?.RefreshItems(); });
            }
            else if (positions.Count > 0)
            {
                // The view receives the positions sorted from highest to lowest, in the same order
                // they were removed.
                InvokeOnMainThread(() => { viewManager?.DeleteElementsAtPositions(positions); });
            }
        }

        protected virtual async Task DeleteNotificationAsync(Guid? id)
        {
            await notificationService?.DeleteNotificationByIdAsync(new NotificationDeleteRequest { NotificationActivityId = id });
        }

        /// <summary>
        /// Finds the first row of type T. The out value is its index, or -1 when there is no such
        /// row.
        /// </summary>
        protected virtual bool TryToGetHeaderPos<T>(out int hPos)
        {
            var headerItem = Items?.FirstOrDefault(x => x is T);

            if (headerItem != null)
            {
                hPos = Items?.IndexOf(headerItem) ?? -1;
            }
            else
            {
                hPos = -1;
            }

            return hPos > -1;
        }

        protected virtual string GetFullName(ICustomer customer)
        {
            var first = customer?.FirstName ?? string.Empty;
            var divider = " ";
            var last = customer?.LastName ?? string.Empty;

            // Trimming drops the divider when either part is missing, so a customer with only
            // "Ann" gives "Ann", and a null customer gives "".
            var fullName = first + divider + last;
            return fullName.Trim();
        }

        protected virtual string GetNotificationTimeFormatted(DateTime? datetime)
        {
            if (!datetime.HasValue) { return string.Empty; }

            try
            {
                // Converts to local time before MomentSharp computes the relative "from now" text.
                // Any exception gives an empty label rather than failing the row.
                var relativeTime = new Moment(false).FromNow(new DateTimeOffset(datetime.Value.ToLocalTime()), true, true);
                return relativeTime;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        protected virtual string GetUserImageUrl(string avatar)
        {
            // A blank avatar gives null without consulting the provider.
            if (string.IsNullOrWhiteSpace(avatar)) { return null; }
            return generalProvider?.GetUserImageUrl(avatar);
        }

        protected virtual void OnUnSeenNotificationsCountRefreshed(CustomerNotificationCountResponse response)
        {
            // A null response counts as 0. Zero or negative counts show nothing, 1 to 10 show the
            // number, and 11 or more show "10+".
            var count = response?.UnSeen ?? 0;

            var countFormatted = string.Empty;
            if (count > 10)
            {
                countFormatted += "10+";
            }
            else if (count > 0)
            {
                countFormatted = $"{count}";
            }

            InvokeOnMainThread(() => { viewManager?.RefreshCount(countFormatted, response); });
        }

        protected virtual string FormatInitials(string nameString)
        {
            // Each letter-only word is replaced by its first letter, and one trailing space is
            // consumed. "Mary Ann Lee" becomes "MAL", which is cut to "MA" and uppercased.
            // Characters outside words, such as digits, are kept as they are.
            Regex rgx = new Regex(@"(\b[a-zA-Z])[a-zA-Z]* ?");
            string result = rgx.Replace(nameString ?? string.Empty, "$1");
            if (result.Length > 2)
            {
                result = result.Substring(0, 2);
            }
            return result.ToUpper();
        }

        protected virtual string FormatInitials(string w1, string w2)
        {
            // Null parts become empty before joining, so FormatInitials(null, "lee") gives "L".
            var firstName = w1?.Trim() ?? string.Empty;
            var lastName = w2?.Trim() ?? string.Empty;
            return FormatInitials($"{firstName} {lastName}");
        }

        /// <summary>
        /// Only the references are dropped. Background tasks that are still running can still call
        /// into this instance, and their view calls then do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            viewManager = null;
            notificationService = null;
            generalProvider = null;
        }

        /// <summary>
        /// Static, so it forces the next Refresh on every instance to reload.
        /// </summary>
        public static void ClearCache()
        {
            forceRefresh = true;
        }
    }
}
