/*
 * Drives a friend list screen that can also pick friends to invite to a reservation, acting as a
 * view model behind an IFriendsViewManager. Load runs in the background: it resolves the current
 * user and the list owner, fetches the reservation's invites when selection is on, then asks the
 * friend service for a page. The page comes back through the FriendListResponse event, where items
 * are built and existing invites are selected. SaveChanges compares the selection with
 * currentInvites to create or revoke invites. Each UI call goes through InvokeActionOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.Friends
{
    /// <summary>
    /// Selection mode is on whenever the view manager allows at least one selection; otherwise the
    /// screen only browses friends and opens profiles.
    /// </summary>
    public class FriendsViewModel : IDisposable
    {
        protected readonly IFriendsViewManager viewManager;
        protected readonly IFriendsServiceProvider serviceProvider;
        /// <summary>
        /// One-based index of the last requested page, advanced by LoadFriends.
        /// </summary>
        protected int page;
        /// <summary>
        /// Invites of viewManager.ReservationId as last loaded, sorted by status and then name; it
        /// is the baseline that selections are compared against when saving.
        /// </summary>
        protected IList<ReservationInviteDetail> currentInvites;
        /// <summary>
        /// Every friend item shown, across all loaded pages, plus any item added by email or
        /// created for an invitee.
        /// </summary>
        protected IList<FriendItem> Items;
        /// <summary>
        /// When true, the next PreloadSelection seeds the selection from currentInvites instead of
        /// from the items already selected.
        /// </summary>
        protected bool loadInvites;
        /// <summary>
        /// The two flags let each "cannot select" message show only once per view model instance.
        /// </summary>
        protected bool firstTimeShowMaxSelectionMessage;
        protected bool firstTimeShowCannotDeleteMessage;

        protected bool isSelecting => viewManager.SelectionMaxCount > 0;
        protected bool IsFull => IsReservationFull();

        public long? CurrentUserProfileId { get; protected set; }
        public ProfileBase FriendListOwner { get; protected set; }
        /// <summary>
        /// True only when both ids are known and equal; a missing owner profile makes it false.
        /// </summary>
        public bool IsOwnerCurrentUser => CurrentUserProfileId.HasValue && FriendListOwner?.ProfileId is { } && CurrentUserProfileId.Value == FriendListOwner.ProfileId;

        public string ViewTitle
        {
            // Title precedence: selection mode (pay or play wording), then the user's own list,
            // then the owner's possessive name, then a generic title.
            get
            {
                var result = string.Empty;
                if (isSelecting)
                {
                    result = viewManager.IsSplitPayment ? CommonText.FriendListTitlePay : CommonText.FriendListTitlePlay;
                }
                else if (IsOwnerCurrentUser)
                {
                    result = CommonText.FriendListTitleMyFriends;
                }
                else if (FriendListOwner is { })
                {
                    result = string.Format(CommonText.FriendListTitleTheirFriendsFormat, FriendListOwner.FirstName?.ToPossessive());
                }
                else
                {
                    result = CommonText.FriendListTitle;
                }

                return result;
            }
        }

        public int SelectedItemsCount => SelectedItems?.Count ?? 0;
        /// <summary>
        /// Computed again on every access, so each read walks Items.
        /// </summary>
        public IList<FriendItem> SelectedItems => GetSelectedItems();

        public FriendsViewModel(IFriendsViewManager viewManager, IFriendsServiceProvider serviceProvider)
        {
            this.viewManager = viewManager;
            this.serviceProvider = serviceProvider;
            loadInvites = true;
            firstTimeShowMaxSelectionMessage = true;
            firstTimeShowCannotDeleteMessage = true;
        }

        /// <summary>
        /// Hides the toolbar and disables save until a selection change, clears cached profiles and
        /// service caches, then subscribes to the service events.
        /// </summary>
        public virtual void Initialize()
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.SetSaveBtnVisibility(isSelecting);
                viewManager.SetSaveBtnEnable(false);
                viewManager.SetToobarVisibility(false);
            });

            InvalidateCache();
            InitializeServices();
        }

        protected virtual void InvalidateCache()
        {
            CurrentUserProfileId = null;
            FriendListOwner = null;
            serviceProvider.InvitePlayService.InvalidateCache();
            serviceProvider.FriendRequestService.InvalidateCache();
        }

        /// <summary>
        /// Unsubscribing first keeps repeated calls from attaching the handlers twice, because
        /// removing a handler that is not attached does nothing.
        /// </summary>
        protected virtual void InitializeServices()
        {
            UnsubscribeServices();
            serviceProvider.InvitePlayService.Error += OnError;
            serviceProvider.FriendRequestService.Error += OnError;
            serviceProvider.FriendRequestService.FriendListResponse += OnFriendListResponse;
            serviceProvider.FriendRequestService.UserNotAuthenticatedError += OnUserNotAuthenticatedError;
        }

        private void UnsubscribeServices()
        {
            serviceProvider.InvitePlayService.Error -= OnError;
            serviceProvider.FriendRequestService.Error -= OnError;
            serviceProvider.FriendRequestService.FriendListResponse -= OnFriendListResponse;
            serviceProvider.FriendRequestService.UserNotAuthenticatedError -= OnUserNotAuthenticatedError;
        }

        /// <summary>
        /// Shows the busy state and starts LoadAsync on the thread pool without awaiting it, so the
        /// call returns at once.
        /// </summary>
        public virtual void Load(bool loadMore = false)
        {
            IsBusy(true);
            Task.Run(()=> LoadAsync(loadMore));
        }

        /// <summary>
        /// Order matters: the owner and the invites must be known before a friend page arrives,
        /// because OnFriendListResponse selects items from currentInvites.
        /// </summary>
        public virtual async Task LoadAsync(bool loadMore = false)
        {
            await SetFriendListOwnerAsync();
            await SetUpSelectionAsync();
            LoadFriends(loadMore);
        }

        /// <summary>
        /// Walks the selected items in selection order. Any item marked for removal makes it full
        /// at once. Otherwise the check runs after each item: with 4 players and three accepted
        /// selected, 4 == 3 + 1 returns true. With no invites playersCount is 0, so it never
        /// matches; an empty selection returns false.
        /// </summary>
        protected virtual bool IsReservationFull()
        {
            var playersCount = currentInvites?.FirstOrDefault()?.ReservationDetail?.Players ?? 0;
            var acceptCount = 0;
            var selectedPlayers = this.SelectedItems;
            foreach (var selection in selectedPlayers)
            {
                if (selection.InviteStatus == ReservationInviteStatus.InviteMarkedForRemoval) return true;
                if (selection.InviteStatus == ReservationInviteStatus.Accepted) acceptCount++;
                if (playersCount == acceptCount + 1) return true;
            }

            return false;
        }

        /// <summary>
        /// Each id is fetched only while still null, so later loads reuse them. Failures are
        /// swallowed and leave the owner null, so the next load tries again.
        /// </summary>
        protected virtual async Task SetFriendListOwnerAsync()
        {
            try
            {
                CurrentUserProfileId ??= await serviceProvider.SocialProfileService.GetSocialProfileId();
                var profileId = viewManager.FriendProfileId ?? CurrentUserProfileId;
                if (FriendListOwner is null && profileId is {})
                {
                    FriendListOwner = await serviceProvider.SocialProfileService.GetSocialProfileById(profileId.Value);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A changed invite set drops the user's pending picks; the toolbar shows only for split
        /// payments.
        /// </summary>
        protected virtual async Task SetUpSelectionAsync()
        {
            if (isSelecting)
            {
                var hasChanges = await LoadInvitesAsync();
                if (hasChanges)
                {
                    ResetSelection(); 
                }

                InvokeActionOnMainThread(() =>
                {
                    viewManager.SetToobarVisibility(viewManager.IsSplitPayment);
                });
            }
        }

        /// <summary>
        /// Deselects every item and sets loadInvites, so the next PreloadSelection rebuilds the
        /// selection from the fresh invites.
        /// </summary>
        protected virtual void ResetSelection()
        {
            loadInvites = true;
            if (Items is {})
            {
                foreach (var friend in Items)
                {
                    if (friend.IsSelected)
                    {
                        friend.SelectOrDeselect();
                    }
                }
            }

            InvokeActionOnMainThread(() =>
            {
                viewManager.SetSaveBtnEnable(false);
            });
        }

        /// <summary>
        /// Returns true when the set of invited profile ids differs from the ids in the previous
        /// currentInvites. The first call after construction compares against an empty set, so it
        /// is true whenever invites exist. Duplicate ids do not count as a difference.
        /// </summary>
        public virtual async Task<bool> LoadInvitesAsync()
        {
            var invites = await serviceProvider.InvitePlayService.GetInvitesByReservationAsync(viewManager.ReservationId, true);
            var emailInviteIndex = 1;
            var orderedInvites = invites?.Items?.OrderBy(x => x.InviteId)
                .Select(x =>
                {
                    if (x.InviteeProfile is null)
                    {
                        x.InviteeProfile = new ProfileDetails {ProfileId = x.InviteeEmailAddress.Length * -emailInviteIndex++, Email = x.InviteeEmailAddress, FirstName = x.InviteeEmailAddress};
                    }

                    return x;
                });

            var invitedIds = orderedInvites?.OrderBy(x => x.InviteeProfile.FormatFullName())
                .Select(x => x.InviteeProfile.ProfileId)
                .ToList() ?? new List<long>();

            var selectedInvitesIds = currentInvites?.Select(x => x.InviteeProfile.ProfileId)
                .ToList() ?? new List<long>();

            // Order by name and status
            currentInvites = orderedInvites?.OrderBy(x => x.InviteeProfile.FormatFullName())
                .OrderBy(x =>
                {
                    switch (x.Status)
                    {
                        case ReservationInviteStatus.Pending:
                            return 3;
                        case ReservationInviteStatus.Accepted:
                            return 1;
                        case ReservationInviteStatus.Declined:
                            return 2;
                        default: return 4;
                    }
                })
                .ToList() ?? new List<ReservationInviteDetail>();

            return !new HashSet<long>(invitedIds).SetEquals(selectedInvitesIds);
        }

        /// <summary>
        /// Page 1 replaces the list and any other page appends to it. The result comes back
        /// asynchronously through OnFriendListResponse.
        /// </summary>
        public virtual void LoadFriends(bool loadMore = false)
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

            serviceProvider.FriendRequestService.LoadFriendList(page, viewManager.ResultsPerPage, viewManager.FriendProfileId);
        }

        /// <summary>
        /// The visibility check waits up to one second for the main thread. Responses for a hidden
        /// view are dropped before the busy state is cleared.
        /// </summary>
        protected virtual void OnFriendListResponse(object sender, PaginationWrapper<ProfileDetails> e)
        {
            if (!IsViewVisible())
            {
                return;
            }

            try
            {
                Items ??= new List<FriendItem>();
                var incoming = e.Items;
                // Pages after the first are added to a copy of the current items. Only the
                // incoming page is sorted by name, so the order is by page first.
                var result = e.Page > 1 ? new List<FriendItem>(Items) : new List<FriendItem>();
                var tmp = incoming.Select(x =>
                {
                    FriendItem item = null;
                    // The callbacks capture the variable item, which is assigned once the
                    // constructor returns, so they act on this new instance when invoked.
                    item = new FriendItem(x,
                                          () => OnClick(item),
                                          () => ShowItemDetails(item),
                                          () => OnClick(item),
                                          () => ShowFriendProfile(x),
                                          () => GetStatus(item),
                                          serviceProvider.BitmapPhotoRepository);
                    return item;
                }).OrderBy(x => x.FullName);
                result.AddRange(tmp);
                // Must run before Items is replaced, so invitees and earlier picks are put back
                // into the new list.
                result = PreloadSelection(result);
                Items = result;
                RefreshUi(e.Page > 1);
            }
            catch (Exception exp)
            {
                OnError(exp);
            }

            IsBusy(false);
        }

        protected virtual void ShowFriendProfile(ProfileDetails x)
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.ShowProfile(x);
            });
        }

        protected virtual void ShowItemDetails(IFriendInviteStatusItem obj)
        {
            var popUp = new FriendDetailPopUp(obj, CommonText.Remove, CommonText.Close, Color.Red);
            InvokeActionOnMainThread(() =>
            {
                viewManager.ShowItemDetails(popUp);
            });
        }

        public virtual void AddFriendEmail(string email)
        {
            var found = Items.Any(x => x.ProfileDetails.Email?.ToLower() == email);
            if (!found)
            {
                var addedEmails = Items.Count(x => x.IsByEmail);
                FriendItem item = null;
                item = new FriendItem(new ProfileDetails
                {
                    ProfileId = email.Length * -++addedEmails,
                    Email = email,
                    FirstName = email
                }, () => OnClick(item), () => ShowItemDetails(item), () => OnClick(item), null, () => GetStatus(item), serviceProvider.BitmapPhotoRepository);
                Items.Insert(0, item);
                // When the limit is reached the item stays listed but unselected, and the view is
                // told the selection is full.
                if (SelectedItemsCount < viewManager.SelectionMaxCount)
                {
                    item.SelectOrDeselect();
                }
                else
                {
                    InvokeActionOnMainThread(() =>
                    {
                        viewManager.OnSelectedItemsFull();
                        if (firstTimeShowMaxSelectionMessage)
                        {
                            InvokeActionOnMainThread(() =>
                            {
                                viewManager.ShowErrorCantSelect(CommonText.InviteFriendsCantSelectError1);
                            });
                            firstTimeShowMaxSelectionMessage = false;
                        }
                    });
                    
                }

                InvokeActionOnMainThread(() =>
                {
                    viewManager.SetSaveBtnEnable(AnyUpdate());
                });
                RefreshUi(false);
            }
        }

        /// <summary>
        /// Only in selection mode. Profiles come from currentInvites right after invites load, and
        /// from the current selection otherwise, so a page 1 reload keeps picks made on earlier
        /// items. An invitee missing from the friend list gets an item inserted at the top. Finally
        /// each item's InviteStatus is matched to its invite by profile id, and items with no
        /// invite get null.
        /// </summary>
        protected virtual List<FriendItem> PreloadSelection(List<FriendItem> list)
        {
            if (!isSelecting)
            {
                return list;
            }

            List<ProfileDetails> profiles;
            if (loadInvites)
            {
                profiles = currentInvites?.Select(x => x.InviteeProfile).ToList() ?? new List<ProfileDetails>();
            }
            else
            {
                profiles = SelectedItems?.Select(x => x.ProfileDetails).ToList() ?? new List<ProfileDetails>();
            }

            for (var i = 0; i < profiles.Count; i++)
            {
                var profile = profiles[i];
                var friend = list.FirstOrDefault(x => x.ProfileDetails.ProfileId == profile?.ProfileId);
                if (friend is null)
                {
                    friend = new FriendItem(profile,
                                            () => OnClick(friend),
                                            () =>  ShowItemDetails(friend),
                                            () => OnClick(friend),
                                            () => ShowFriendProfile(profile),
                                            () => GetStatus(friend),
                                            serviceProvider.BitmapPhotoRepository);
                    list.Insert(0, friend);
                }

                if (!friend.IsSelected)
                {
                    friend.SelectOrDeselect();
                    if (loadInvites)
                    {
                        // The index lines up with profiles because, in this branch, profiles was
                        // built from currentInvites in the same order.
                        var invite = currentInvites[i];
                        friend.InviteStatus = invite.Status;
                    }
                }
            }
            
            /// Remove duplicates
            currentInvites = currentInvites.GroupBy(x => x?.InviteeProfile?.ProfileId).Select(x => x.First()).ToList();
            // Invites with no profile are keyed under 0; the grouping above keeps one invite per
            // id, so the keys are unique.
            var invitesHash = currentInvites.ToDictionary(x => x?.InviteeProfile?.ProfileId ?? default);
            
            foreach (var friend in list)
            {
                if (invitesHash.TryGetValue(friend.ProfileDetails.ProfileId, out var invite))
                {
                    friend.InviteStatus = invite.Status;
                }
                else
                {
                    friend.InviteStatus = null;
                }
            }
            
            RefreshInviteStatus(list);
            // Later pages then rebuild the selection from what is already selected instead of from
            // the invites again.
            loadInvites = false;
            return list;
        }

        /// <summary>
        /// Invites go to the selected items that have no invite yet, split into profile ids and
        /// email addresses. Existing invites whose invitee is no longer selected are revoked.
        /// Nothing is sent when all three lists are empty.
        /// </summary>
        public virtual void SaveChanges()
        {
            var selectedItems = SelectedItems;
            List<long> invitesUpdate = GetInvitesUpdate(selectedItems);
            List<string> invitesEmailUpdate = GetInvitesEmailUpdate(selectedItems);
            List<ReservationInviteDetail> revokedInvites = GetRevokedInvites(selectedItems);
            var anyUpdate = (invitesUpdate?.Count > 0) || (revokedInvites?.Count > 0) || (invitesEmailUpdate?.Count > 0);
            if (anyUpdate)
            {
                ApplyChanges(invitesUpdate, invitesEmailUpdate, revokedInvites);
            }
        }

        protected virtual void ApplyChanges(List<long> invitesUpdate, List<string> invitesByEmail, List<ReservationInviteDetail> revokedInvites)
        {
           Task.Run(() => ApplyChangesAsync(invitesUpdate, invitesByEmail, revokedInvites));
        }
        
        /// <summary>
        /// The create and revoke calls run at the same time, and any false result is reported as
        /// the generic error. Whatever the outcome, the list reloads in finally; the spinner is
        /// turned off afterwards.
        /// </summary>
        protected virtual async Task ApplyChangesAsync(List<long> invitesUpdate, List<string> invitesByEmail, List<ReservationInviteDetail> revokedInvites)
        {
            IsBusySpinner(true);
            try
            {
                if (IsFull)
                {
                    throw new IsFullException();
                }
                var taskList = new List<Task<bool>>();
                if (invitesUpdate?.Count > 0 || invitesByEmail?.Count > 0)
                {
                    taskList.Add(serviceProvider.InvitePlayService.CreateReservationInviteAsync(viewManager.ReservationId, invitesUpdate, invitesByEmail, viewManager.IsSplitPayment));
                }

                if (revokedInvites?.Count > 0)
                {
                    taskList.Add(serviceProvider.InvitePlayService.RevokeReservationInviteByProfileIdAsync(revokedInvites));
                }

                var results = await Task.WhenAll(taskList.ToArray());
                if (results.Any(x => !x))
                {
                    throw new Exception("Errors");
                }
                InvokeActionOnMainThread(() =>
                {
                    viewManager.ShowSuccessMessage(CommonText.InviteFriendsSuccessMessage);
                });
            }
            catch (IsFullException)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.OnErrorAlertMessage(CommonText.ErrorReservationFull);
                });
            }
            catch (Exception)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.OnErrorAlertMessage(CommonText.ErrorUnknown);
                });
            }
            finally
            {
                Load();
            }
            IsBusySpinner(false);
        }

        /// <summary>
        /// Same comparison as SaveChanges without sending anything; it decides whether the save
        /// button is enabled.
        /// </summary>
        public virtual bool AnyUpdate()
        {
            var selected = SelectedItems;
            List<long> invitesUpdate = GetInvitesUpdate(selected);
            List<string> invitesEmailUpdate = GetInvitesEmailUpdate(selected);
            List<ReservationInviteDetail> revokedInvites = GetRevokedInvites(selected);
            var anyUpdate = (invitesUpdate?.Count > 0) || (revokedInvites?.Count > 0) || (invitesEmailUpdate?.Count > 0);
            return anyUpdate;
        }

        protected virtual List<long> GetInvitesUpdate(IList<FriendItem> selected)
        {
            // A missing InviteStatus means the item is not yet invited, so only these new picks
            // are sent.
            var result = selected?.Where(x => !x.InviteStatus.HasValue && !x.IsByEmail).Select(x => x.ProfileDetails.ProfileId).ToList();
            return result;
        }

        protected virtual List<string> GetInvitesEmailUpdate(IList<FriendItem> selected)
        {
            var result = selected?.Where(x => !x.InviteStatus.HasValue && x.IsByEmail).Select(x => x.ProfileDetails.Email).ToList();
            return result;
        }

        /// <summary>
        /// For example, with invites for ids 5 and 8 and only 5 still selected, the invite for 8 is
        /// revoked; an empty selection revokes every invite.
        /// </summary>
        protected virtual List<ReservationInviteDetail> GetRevokedInvites(IList<FriendItem> selected)
        {
            var friendsIdsHash = new HashSet<long>(selected.Select(x => x.ProfileDetails.ProfileId));
            var result = currentInvites?.Where(x => !friendsIdsHash.Contains(x.InviteeProfile.ProfileId))?.ToList();
            return result;
        }

        /// <summary>
        /// Keyed by nullable id, so invites without a profile share the null key.
        /// </summary>
        protected virtual void RefreshInviteStatus(List<FriendItem> list)
        {
            var invitesHash = currentInvites.ToDictionary(x => x?.InviteeProfile?.ProfileId);
            foreach (var friend in list)
            {
                if (invitesHash.TryGetValue(friend.ProfileDetails.ProfileId, out var invite))
                {
                    friend.InviteStatus = invite.Status;
                }
                else
                {
                    friend.InviteStatus = null;
                }
            }
        }

        /// <summary>
        /// The button reads "modify" when the reservation already has invites, and "save"
        /// otherwise.
        /// </summary>
        protected virtual void RefreshUi(bool loadingMore)
        {
            var modifyingInvites = currentInvites?.Count > 0;
            var isSplitPayment = viewManager.IsSplitPayment;
            var btnText = modifyingInvites ? CommonText.ModifyBtn : CommonText.SaveBtn;

            InvokeActionOnMainThread(() =>
            {
                viewManager.OnResult(Items, loadingMore, btnText);
                viewManager.RefreshSelectedItems();
            });
        }

        protected virtual FriendItemStatus GetStatus(FriendItem profile)
        {
            if (viewManager.SelectionMaxCount == 0)
            {
                return FriendItemStatus.Default;
            }

            return profile.IsSelected ? FriendItemStatus.Selected : FriendItemStatus.Adding;
        }

        /// <summary>
        /// Outside selection mode a click opens the profile. Otherwise it toggles selection when
        /// allowed, refreshes that row by its index in Items, and re-evaluates the save button.
        /// </summary>
        public virtual void OnClick(FriendItem item)
        {
            if (viewManager.SelectionMaxCount == 0)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.ShowProfile(item.ProfileDetails);
                });
                return;
            }

            if (CanSelectOrDeselect(item))
            {
                item.SelectOrDeselect();
                var index = Items.IndexOf(item);
                InvokeActionOnMainThread(() =>
                {
                    viewManager.UpdateCheckedItemStatus(index);
                });
            }
            else
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager.OnSelectedItemsFull();
                });
            }

            InvokeActionOnMainThread(() =>
            {
                viewManager.SetSaveBtnEnable(AnyUpdate());
            });
        }

        /// <summary>
        /// On a split payment an accepted invitee cannot be toggled. Otherwise a toggle is allowed
        /// below the limit, or at the limit when deselecting. With a limit of 4 and four selected,
        /// only a selected item can change. A full reservation still allows deselecting but blocks
        /// new picks.
        /// </summary>
        protected virtual bool CanSelectOrDeselect(FriendItem item)
        {
            if (viewManager.IsSplitPayment && item.InviteStatus == ReservationInviteStatus.Accepted)
            {
                if (firstTimeShowCannotDeleteMessage)
                {
                    InvokeActionOnMainThread(() =>
                    {
                        viewManager.ShowErrorCantSelect(CommonText.InviteFriendsCantSelectError2);
                    });
                    firstTimeShowCannotDeleteMessage = false;
                }

                return false;
            }
            var selectedCount = SelectedItemsCount;
            var result = selectedCount < viewManager.SelectionMaxCount ||
                        (selectedCount == viewManager.SelectionMaxCount && item.IsSelected);
            
            if (!result)
            {
                if (firstTimeShowMaxSelectionMessage)
                {
                    InvokeActionOnMainThread(() =>
                    {
                        viewManager.ShowErrorCantSelect(CommonText.InviteFriendsCantSelectError1);
                    });
                    firstTimeShowMaxSelectionMessage = false;
                }
            }
            else if (IsFull && !item.IsSelected)
            {
                return false;
            }
            
            return result;
        }

        protected virtual void OnUserNotAuthenticatedError(object sender, System.EventArgs e)
        {
            if (!IsViewVisible())
            {
                return;
            }
            InvokeActionOnMainThread(() =>
            {
                viewManager.OnUserNotAuthenticatedError();
            });
        }

        /// <summary>
        /// The overloads funnel into the array version, which ignores errors while the view is
        /// hidden and otherwise clears busy state and shows a generic message.
        /// </summary>
        protected virtual void OnError(System.Exception ex)
        {
            this.OnError(this, new ResponseErrorEventArgs(ex));
        }

        protected virtual void OnError(object sender, ResponseErrorEventArgs e = null)
        {
            OnError(sender, new[] {e});
        }

        protected virtual void OnError(object sender, ResponseErrorEventArgs[] e)
        {
            if (!IsViewVisible())
            {
                return;
            }
            IsBusy(false);
            InvokeActionOnMainThread(() =>
            {
                viewManager.OnErrorMessage(CommonText.ErrorUnknown);
            });
        }

        /// <summary>
        /// Sorted by selection time, so the order matches when items were picked; it is never null.
        /// </summary>
        protected virtual IList<FriendItem> GetSelectedItems()
        {
            var result = Items?.Where(x => x.IsSelected)
                .OrderBy(x => x.SelectedTimeTicks)
                .ToList();

            result ??= new List<FriendItem>();
            return result;
        }

        /// <summary>
        /// Clearing busy also turns off the fullscreen and spinner indicators.
        /// </summary>
        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.IsBusy(this, isBusy);
            });
            if (!isBusy)
            {
                IsBusyFullscreen(false);
                IsBusySpinner(false);
            }
        }

        protected virtual void IsBusySpinner(bool isBusy)
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.IsBusySpinner(isBusy);
            });
        }

        protected virtual void IsBusyFullscreen(bool isBusy)
        {
            InvokeActionOnMainThread(() =>
            {
                viewManager.IsBusyFullscreen(isBusy);
            });
        }

        protected virtual void InvokeActionOnMainThread(Action action)
        {
            viewManager.InvokeActionOnMainThread(action);
        }

        /// <summary>
        /// Detaches the event handlers so the services stop calling into this instance, then drops
        /// cached profiles and service caches.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeServices();
            InvalidateCache();
        }
        
        protected virtual bool IsViewVisible()
        {
            var isVisible = WaitOnMainThreadResult(() => viewManager.IsViewVisible);
            return isVisible;
        }
        
        /// <summary>
        /// Runs func on the main thread and blocks the caller for at most one second. On timeout
        /// the default value is returned, which makes IsViewVisible report false. If the call runs
        /// inline on the calling thread, the release happens before the wait, so the wait returns
        /// at once.
        /// </summary>
        protected virtual T WaitOnMainThreadResult<T>(Func<T> func)
        {
            T result = default;
            if (func is null)
            {
                return result;
            }
            var sem = new Semaphore(0, 1);
            InvokeActionOnMainThread(() =>
            {
                try
                {
                    result = func();
                }
                finally
                {
                    sem.Release();
                }
            });
            if (sem.WaitOne(TimeSpan.FromSeconds(1)))
            {
                sem.Dispose();
            }
            return result;
        }
    }
}
