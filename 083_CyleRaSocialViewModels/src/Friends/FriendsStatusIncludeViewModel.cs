/*
 * Turns a reservation's invite state into text, visibility flags, an invite list and button
 * callbacks for a friends-status panel, which the view manager then displays. Initialize clears
 * the invite service cache and subscribes to its Error event, and Dispose undoes both. Load starts
 * LoadAsync on the thread pool. LoadAsync fetches the reservation and, for the owner, its invites,
 * then chooses a text set from the expired, split-payment and full-or-not state and writes it
 * through UpdateOwnerUi or UpdateInviteeUi. Every call back into the view manager, including the
 * final OnResult and any error, is routed through its InvokeActionOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Social.Model;
using Cylera.Social.Model.Services.Common;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Social.Services;

namespace CyleRa.Social.ViewModels.Friends
{
    public class FriendsStatusIncludeViewModel : IDisposable
    {
        /// <summary>
        /// Supplies the reservation id, invite limits, the hour cutoff, the auto pop-up permission
        /// and every navigation, busy and threading callback this class uses.
        /// </summary>
        protected readonly IFriendsStatusIncludeViewManager viewManager;
        /// <summary>
        /// Source of the invite service and the photo repository handed to each list item.
        /// </summary>
        protected readonly IFriendsStatusIncludeServiceProvider serviceProvider;

        public string Title { get; protected set; }
        public string Description { get; protected set; }
        public string SubDescription { get; protected set; }
        public string Details { get; protected set; }
        public string BtnText { get; protected set; }
        public Action BtnAction { get; protected set; }
        public Action SubDescriptionAction { get; protected set; }
        public Action ViewProfileAction { get; protected set; }

        public string InviteeDescription { get; protected set; }
        public string InviteeSubDescription { get; protected set; }
        public string InviteeInitials { get; protected set; }
        public FriendInviterItem InviterProfile { get; protected set; }
        public Action InviterAction { get; protected set; }

        public bool ShowTitle { get; protected set; }
        public bool ShowDescription { get; protected set; }
        public bool ShowSubDescription { get; protected set; }
        public bool ShowDetails { get; protected set; }
        public bool ShowBtn { get; protected set; }
        public bool ShowList { get; protected set; }
        public bool ShowInviteeView { get; protected set; }
        public bool ShowInviteeSubDescription { get; protected set; }

        public IList<FriendInviteStatusItem> Items { get; protected set; }
        public bool BtnEnabled { get; protected set; }

        /// <summary>
        /// Last reservation fetched by LoadAsync. It is assigned before validation, so after a
        /// rejected load it can still hold the rejected reservation. Later callbacks such as review
        /// and view-or-modify read it when they run, not when they were created.
        /// </summary>
        public ReservationData Data { get; protected set; }

        /// <summary>
        /// Lets GetActionViewOrModify open the view-or-modify screen automatically only once per
        /// instance, across repeated loads.
        /// </summary>
        protected bool firstTimeShowAuto = true;

        public FriendsStatusIncludeViewModel(
            IFriendsStatusIncludeViewManager viewManager,
            IFriendsStatusIncludeServiceProvider serviceProvider)
        {
            this.viewManager = viewManager;
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Call once before Load. Each extra call adds another Error subscription, and Dispose
        /// removes only one.
        /// </summary>
        public virtual void Initialize()
        {
            InvalidateCache();
            InitializeServices();
        }

        protected virtual void InitializeServices()
        {
            serviceProvider.InvitePlayService.Error += OnError;
        }

        protected virtual void InvalidateCache()
        {
            serviceProvider.InvitePlayService.InvalidateCache();
        }

        /// <summary>
        /// Fire-and-forget: the returned task is discarded, so exceptions that escape LoadAsync are
        /// not observed here. LoadAsync catches its own failures and reports them through the view
        /// manager.
        /// </summary>
        public virtual void Load()
        {
            Task.Run(async () => await LoadAsync());
        }

        /// <summary>
        /// Sets the Show flags, texts and Items from the calling thread-pool thread. Only the calls
        /// into the view manager are marshalled.
        /// </summary>
        protected virtual async Task LoadAsync()
        {
            IsBusy(true);
            try
            {
                Data = await serviceProvider.InvitePlayService.GetReservationData(viewManager.ReservationId);
                // A missing reservation, one the user has no part in, or a single-player
                // reservation is treated as a failure. The generic catch below turns it into the
                // standard error message.
                if (Data == null || Data.Relationship == InviteOwnership.NoParticipation || Data.PlayerCount == 1)
                {
                    throw new Exception("Reservation issues");
                }

                // The owner sees the invite list and invite controls. Anyone else sees the
                // inviter's card.
                if (Data.IsOwner)
                {
                    var invitesResult = await serviceProvider.InvitePlayService
                        .GetInvitesByReservationAsync(viewManager.ReservationId, true);
                    // Counter for the synthetic negative ids given to email-only invitees. It
                    // advances only for invites without a profile, in grouped order, when ToList
                    // enumerates the query.
                    var num = 1;
                    // Grouping by invitee profile id keeps only the first invite per id. Invites
                    // without a profile are grouped by email address instead.
                    var invites = invitesResult?.Items?.GroupBy(x => new
                        {
                            Id = x?.InviteeProfile?.ProfileId,
                            Email = x?.InviteeProfile == null ? x?.InviteeEmailAddress : null
                        })
                        .Select(x => x.First())
                        .Select(x =>
                        {
                            if (x.InviteeProfile == null)
                            {
                                x.InviteeProfile = new ProfileDetails
                                {
                                    ProfileId = x.InviteeEmailAddress.Length * -num++,
                                    Email = x.InviteeEmailAddress,
                                    FirstName = x.InviteeEmailAddress
                                };
                            }

                            // Declared before assignment so the details callback can capture the
                            // item it belongs to. The variable is set by the time the callback can
                            // run.
                            FriendInviteStatusItem obj = null;
                            obj = new FriendInviteStatusItem(x, () =>
                            {
                                ShowItemDetails(obj);
                            }, () =>
                            {
                                ShowFriendProfile(x.InviteeProfile);
                            }, serviceProvider.BitmapPhotoRepository);
                            return obj;
                        })
                        .OrderBy(x => x.FullName)
                        .OrderBy(x =>
                        {
                            switch (x.InviteStatus)
                            {
                                case ReservationInviteStatus.Pending:
                                    return 3;

                                case ReservationInviteStatus.Accepted:
                                    return 1;

                                case ReservationInviteStatus.Denied:
                                    return 2;

                                default:
                                    return 4;
                            }
                        })
                        .ToList() ?? new List<FriendInviteStatusItem>();

                    // An empty invite list skips to the three no-invites branches further down.
                    if (invites.Count > 0)
                    {
                        var acceptedCount = invites.Count(p => p.InviteStatus == ReservationInviteStatus.Accepted);
                        // The +1 counts the owner as a player. Example: PlayerCount 4 with 3
                        // accepted gives 4 <= 4, so the round is full and the list is cut down to
                        // accepted invites only.
                        if (Data.PlayerCount <= acceptedCount + 1)
                        {
                            invites = invites.Where(p => p.InviteStatus == ReservationInviteStatus.Accepted).ToList();
                            // A full reservation that has passed gets the past texts. Split
                            // payment adds a write-review link.
                            if (Data.IsExpired)
                            {
                                if (Data.IsSplitPayment)
                                {
                                    UpdateOwnerUi(CommonText.ReservationTitlePast,
                                        CommonText.ReservationDescriptionPastSplit,
                                        CommonText.ReservationSubDescriptionPast,
                                        items: invites,
                                        subDescriptionAction: () => { ShowWriteReview(Data.FacilityId, Data.ReviewId); });
                                }
                                else
                                {
                                    UpdateOwnerUi(CommonText.ReservationTitlePast,
                                        CommonText.ReservationDescriptionPastPlay,
                                        items: invites);
                                }
                            }
                            else if (Data.IsSplitPayment)
                            {
                                // The players word comes from GetRoundPlayersDescription, which is
                                // empty outside 2 to 4. Details show the date as month and day and
                                // the time with AM/PM, formatted by the current culture.
                                var description = string.Format(CommonText.ReservationDescriptionFull,
                                    GetRoundPlayersDescription(Data.PlayerCount));
                                var details = string.Format(CommonText.ReservationDetailsFull,
                                    $"{Data.Date:MMM d}", $"{Data.Date:h:mm tt}");

                                UpdateOwnerUi(CommonText.ReservationTitleFull, description, details: details,items: invites);
                            }
                            else
                            {
                                var description = string.Format(CommonText.ReservationDescriptionFull,
                                    GetRoundPlayersDescription(Data.PlayerCount));
                                var action = GetActionViewOrModify();
                                UpdateOwnerUi(CommonText.ReservationTitleFull,
                                    description,
                                    btnTxt: CommonText.ReservationBtnTxtInvite2,
                                    action: action,
                                    items: invites);
                            }
                        }
                        else if (Data.IsExpired)
                        {
                            var approves = invites.Where(p => p.InviteStatus == ReservationInviteStatus.Accepted).ToList();
                            if (approves.Count > 0)
                            {
                                if (Data.IsSplitPayment)
                                {
                                    UpdateOwnerUi(CommonText.ReservationTitlePast,
                                        CommonText.ReservationDescriptionPastSplit,
                                        CommonText.ReservationSubDescriptionPast,
                                        items: approves,
                                        subDescriptionAction: () => { ShowWriteReview(Data.FacilityId, Data.ReviewId); });
                                }
                                else
                                {
                                    UpdateOwnerUi(CommonText.ReservationTitlePast,
                                        CommonText.ReservationDescriptionPastPlay,
                                        items: approves);
                                }
                            }
                            else if (Data.IsSplitPayment)
                            {
                                UpdateOwnerUi(CommonText.ReservationTitlePastSplit,
                                    CommonText.ReservationDescriptionPastSplit2,
                                    btnTxt: CommonText.ReservationBtnTxtDefault,
                                    action: ShowFindFriends);
                            }
                            else
                            {
                                UpdateOwnerUi(CommonText.ReservationTitlePastPlay,
                                    CommonText.ReservationDescriptionPastPlay2,
                                    btnTxt: CommonText.ReservationBtnTxtDefault,
                                    action: ShowFindFriends);
                            }
                        }
                        else if (Data.IsSplitPayment)
                        {
                            // Split payment, not full, still upcoming. The title and description
                            // come from the open invite slots, the details from the accepted
                            // count.
                            var approves = invites.Where(p => p.InviteStatus == ReservationInviteStatus.Accepted).ToList();

                            // Slots left count every invite, whatever its status, and are clamped
                            // at zero. Example: MaxInvitesCount 3 with 2 invites gives 1, so the
                            // singular text is used. With 4 invites it gives 0, which selects the
                            // max title.
                            var missing = Math.Max(viewManager.MaxInvitesCount - invites.Count, 0);
                            string description;
                            var title = CommonText.ReservationTitleSplit;
                            if (missing == 0)
                            {
                                description = CommonText.ReservationDescriptionSplit2Single0;
                                title = CommonText.ReservationTitleSplitMax;
                            }
                            else if (missing == 1)
                            {
                                description = string.Format(CommonText.ReservationDescriptionSplit2Single, missing);
                            }
                            else
                            {
                                description = string.Format(CommonText.ReservationDescriptionSplit2Plural, missing);
                            }

                            string details;
                            var monthText = $"{Data.Date:MMM d}";
                            var timeText = $"{Data.Date:h:mm tt}";
                            // Accepted count picks the details text. Example: 0 uses the
                            // no-golfers text, 1 the singular, and 3 the plural with 3 filled in.
                            if (approves.Count == 0)
                            {
                                details = string.Format(CommonText.ReservationDetailsSplit2NoGolfers,
                                    monthText,
                                    timeText);
                            }
                            else if (approves.Count == 1)
                            {
                                details = string.Format(CommonText.ReservationDetailsSplit2,
                                    monthText,
                                    timeText);
                            }
                            else
                            {
                                details = string.Format(CommonText.ReservationDetailsSplit2Plural,
                                    approves.Count,
                                    monthText,
                                    timeText);
                            }

                            // Called before UpdateOwnerUi, so a first automatic pop-up may be
                            // queued on the main thread before the panel state is written.
                            var action = GetActionViewOrModify();
                            UpdateOwnerUi(title,
                                description,
                                CommonText.ReservationSubDescriptionInvite,
                                items: invites,
                                details: details,
                                btnTxt: CommonText.ReservationBtnTxtInvite2,
                                btnExpireEnabled: true,
                                action: action,
                                subDescriptionAction: ShowHowItWorks);
                        }
                        else
                        {
                            // Same slot arithmetic as the split branch, with the non-split texts
                            // and no details line.
                            var missing = Math.Max(viewManager.MaxInvitesCount - invites.Count, 0);
                            string description;
                            var title = CommonText.ReservationTitlePlay;
                            if (missing == 0)
                            {
                                description = CommonText.ReservationDescriptionInvite2Single0;
                                title = CommonText.ReservationTitlePlayMax;
                            }
                            else if (missing == 1)
                            {
                                description = string.Format(CommonText.ReservationDescriptionInvite2Single, missing);
                            }
                            else
                            {
                                description = string.Format(CommonText.ReservationDescriptionInvite2Plural, missing);
                            }

                            var action = GetActionViewOrModify();
                            UpdateOwnerUi(title,
                                description,
                                btnTxt: CommonText.ReservationBtnTxtInvite2,
                                action: action,
                                items: invites);
                        }
                    }
                    else if (Data.IsExpired)
                    {
                        UpdateOwnerUi(CommonText.ReservationTitleDefault,
                            CommonText.ReservationDescriptionInvite2,
                            CommonText.ReservationSubDescriptionInvite,
                            btnTxt: CommonText.ReservationBtnTxtDefault,
                            action: ShowFindFriends,
                            subDescriptionAction: ShowHowItWorks);
                    }
                    else if (Data.IsSplitPayment)
                    {
                        // With no invites, every slot is open, so the full MaxInvitesCount is
                        // shown. items is an empty list here, so ShowList is still true.
                        var description = string.Format(CommonText.ReservationDescriptionSplit2Plural,
                            viewManager.MaxInvitesCount);
                        var action = GetActionViewOrModify();
                        UpdateOwnerUi(CommonText.ReservationTitleSplit,
                            description,
                            CommonText.ReservationSubDescriptionInvite,
                            items: invites,
                            btnTxt: CommonText.ReservationBtnTxtSplit,
                            btnExpireEnabled: true,
                            action: action,
                            subDescriptionAction: ShowHowItWorks);
                    }
                    else
                    {
                        var description = string.Format(CommonText.ReservationDescriptionInvite2Plural2,
                            viewManager.MaxInvitesCount);
                        var action = GetActionViewOrModify();
                        UpdateOwnerUi(CommonText.ReservationTitlePlay,
                            description,
                            btnTxt: CommonText.ReservationBtnTxtInvite1,
                            action: action,
                            items: invites);
                    }
                }
                else
                {
                    // Invitee view: built from the reservation's inviter, and its FullName and
                    // Initials feed the texts and avatar below.
                    InviterProfile = new FriendInviterItem(Data.Inviter, serviceProvider.BitmapPhotoRepository);
                    if (Data.IsExpired)
                    {
                        if (Data.IsSplitPayment)
                        {
                            // The third argument goes to the details parameter, so the past
                            // sub-description becomes InviteeSubDescription and turns on
                            // ShowInviteeSubDescription.
                            UpdateInviteeUi(CommonText.ReservationTitlePast,
                                string.Format(CommonText.ReservationInviteeDescriptionPastSplit, InviterProfile.FullName),
                                CommonText.ReservationSubDescriptionPast,
                                InviterProfile.Initials,
                                subDescriptionAction: () =>
                                {
                                    ShowWriteReview(Data.FacilityId, Data.ReviewId);
                                }, viewProfileAction: () =>
                                {
                                    ShowFriendProfile(InviterProfile.ProfileDetails);
                                });
                        }
                        else
                        {
                            UpdateInviteeUi(CommonText.ReservationTitlePast,
                                string.Format(CommonText.ReservationInviteeDescriptionPast, InviterProfile.FullName),
                                initials: InviterProfile.Initials,
                                viewProfileAction: () =>
                                {
                                    ShowFriendProfile(InviterProfile.ProfileDetails);
                                });
                        }
                    }
                    else if (Data.IsSplitPayment)
                    {
                        var description = string.Format(CommonText.ReservationInviteeDescriptionSplit,
                            InviterProfile.FullName,
                            $"{Data.Date:MMM d}",
                            $"{Data.Date:h:mm tt}");
                        UpdateInviteeUi(CommonText.ReservationTitleInviteeSplit,
                            description,
                            initials: InviterProfile.Initials,
                            viewProfileAction: () =>
                            {
                                ShowFriendProfile(InviterProfile.ProfileDetails);
                            });
                    }
                    else
                    {
                        var description =
                            string.Format(CommonText.ReservationInviteeDescriptionInvite, InviterProfile.FullName);
                        UpdateInviteeUi(CommonText.ReservationTitleInviteeRoundInvite,
                            description,
                            initials: InviterProfile.Initials,
                            viewProfileAction: () =>
                            {
                                ShowFriendProfile(InviterProfile.ProfileDetails);
                            });
                    }
                }

                // Runs only when every step above succeeded. On any exception, one of the two
                // error paths runs instead.
                InvokeActionOnMainThread(viewManager.OnResult);
            }
            catch (AuthenticationRequiredException)
            {
                OnUserNotAuthenticatedError();
            }
            catch (Exception)
            {
                OnUnknownError(null);
            }
            // Placed after both catches, so the busy indicator is cleared after success or after a
            // handled failure.
            IsBusy(false);
        }

        /// <summary>
        /// Returns the button callback for view or modify, which always passes userInteracting
        /// true. As a side effect, the first call on a split-payment reservation, when the manager
        /// allows it, opens the screen at once with false.
        /// </summary>
        protected virtual Action GetActionViewOrModify()
        {
            // Reads Data and the reservation id only when invoked, so it uses whatever reservation
            // is loaded at that time.
            Action<bool> action = (userInteracting) =>
            {
                ViewOrModifyInvites(Data.IsSplitPayment, viewManager.ReservationId, userInteracting);
            };

            if (firstTimeShowAuto &&
                Data.IsSplitPayment &&
                viewManager.IsAllowedToShowAutoPopUp)
            {
                // Cleared before invoking, so a later Load on this instance never opens the screen
                // automatically again.
                firstTimeShowAuto = false;
                action?.Invoke(false);
            }

            return () => { action?.Invoke(true); };
        }

        protected virtual void ShowHowItWorks()
        {
            InvokeActionOnMainThread(viewManager.ShowHowItWorks);
        }

        protected virtual void ShowWriteReview(long courseId, long reviewId)
        {
            InvokeActionOnMainThread(() => viewManager.ShowWriteReview(courseId, reviewId));
        }

        protected virtual void ShowFriendProfile(ProfileDetails x)
        {
            InvokeActionOnMainThread(() => viewManager.ShowProfile(x));
        }

        /// <summary>
        /// Email-only invitees have no profile to open, so the pop-up gets null for the
        /// view-profile text.
        /// </summary>
        protected virtual void ShowItemDetails(IFriendInviteStatusItem obj)
        {
            var popUp = new FriendDetailPopUp(
                obj,
                obj.IsByEmail ? null : CommonText.ViewProfile,
                CommonText.Close);
            InvokeActionOnMainThread(() => viewManager.ShowItemDetails(popUp));
        }

        protected virtual void ViewOrModifyInvites(bool isSplitPayment, long reservationId, bool isUserInteracting = true)
        {
            InvokeActionOnMainThread(() => viewManager.ViewOrModifyInvites(isSplitPayment, reservationId, isUserInteracting));
        }

        protected virtual void ShowFindFriends()
        {
            InvokeActionOnMainThread(viewManager.ShowFindFriends);
        }

        /// <summary>
        /// Overwrites every owner field on each call. An argument left out resets its text to null
        /// and hides it, so no text from an earlier state remains. Show flags come from whether
        /// each text is null or whitespace. The list is shown whenever items is non-null, even if
        /// empty.
        /// </summary>
        protected virtual void UpdateOwnerUi(
            string title = null,
            string description = null,
            string subDescription = null,
            IList<FriendInviteStatusItem> items = null,
            string details = null,
            string btnTxt = null,
            bool btnExpireEnabled = false,
            Action action = null,
            Action subDescriptionAction = null)
        {
            Title = title;
            Description = description;
            SubDescription = subDescription;
            Details = details;
            Items = items;
            BtnText = btnTxt;

            ShowTitle = !string.IsNullOrWhiteSpace(Title);
            ShowDescription = !string.IsNullOrWhiteSpace(Description);
            ShowSubDescription = !string.IsNullOrWhiteSpace(SubDescription);
            ShowDetails = !string.IsNullOrWhiteSpace(Details);
            ShowBtn = !string.IsNullOrWhiteSpace(BtnText);
            ShowList = items != null;
            ShowInviteeView = false;

            // The button is enabled by default. Only callers passing btnExpireEnabled make it
            // depend on time.
            BtnEnabled = true;
            if (btnExpireEnabled)
            {
                // The button stays enabled only while the reservation is more than
                // InviteBeforeHours away. Example: a cutoff of 24 hours with the reservation 30
                // hours away gives enabled, and 10 hours away gives disabled. A reservation
                // already past gives a negative difference, so disabled.
                var dif = Data.Date - DateTimeOffset.Now;
                var lim = TimeSpan.FromHours(viewManager.InviteBeforeHours);
                BtnEnabled = dif > lim;
            }

            BtnAction = action;
            SubDescriptionAction = subDescriptionAction;
        }

        /// <summary>
        /// Reuses UpdateOwnerUi(title) to clear all owner-only state, including the list, button,
        /// texts and both actions, and then fills the invitee fields. The order matters:
        /// ShowInviteeView and SubDescriptionAction must be set after that call, because it resets
        /// them.
        /// </summary>
        protected virtual void UpdateInviteeUi(
            string title = null,
            string description = null,
            string details = null,
            string initials = null,
            Action subDescriptionAction = null,
            Action viewProfileAction = null)
        {
            UpdateOwnerUi(title);
            InviteeDescription = description;
            InviteeSubDescription = details;
            // Empty rather than null, so the avatar text is never null.
            InviteeInitials = initials ?? string.Empty;
            ShowInviteeView = true;
            ShowInviteeSubDescription = !string.IsNullOrWhiteSpace(details);
            SubDescriptionAction = subDescriptionAction;
            ViewProfileAction = viewProfileAction;
        }

        /// <summary>
        /// Maps a player count to a group word: 2 gives index 0, Twosome, and 4 gives index 2,
        /// Foursome. Any other count, such as 5, gives an empty string.
        /// </summary>
        protected virtual string GetRoundPlayersDescription(int player)
        {
            if (player >= 2 && player <= 4)
            {
                var arr = new[] { "Twosome", "Threesome", "Foursome" };
                return arr[player - 2];
            }

            return string.Empty;
        }

        protected virtual void OnUserNotAuthenticatedError()
        {
            InvokeActionOnMainThread(viewManager.OnUserNotAuthenticatedError);
        }

        /// <summary>
        /// Service-level errors carry their details in the args, but here they only show the same
        /// fixed message as any other failure.
        /// </summary>
        protected virtual void OnError(object sender, ResponseErrorEventArgs[] e)
        {
            OnUnknownError(null);
        }

        /// <summary>
        /// The exception is ignored, and the user always sees the same fixed error text.
        /// </summary>
        protected virtual void OnUnknownError(Exception ex)
        {
            InvokeActionOnMainThread(() => viewManager.OnErrorMessage(CommonText.FriendStatusErrorMessage));
        }

        /// <summary>
        /// Passes this instance along, so the manager can tell which view model is busy.
        /// </summary>
        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() => viewManager.IsBusy(this, isBusy));
        }

        /// <summary>
        /// The one marshalling point: every method above that reaches the view manager goes through
        /// here, apart from reading its properties.
        /// </summary>
        protected virtual void InvokeActionOnMainThread(Action action)
        {
            viewManager.InvokeActionOnMainThread(action);
        }

        /// <summary>
        /// Reverses Initialize: one Error handler is removed and the cache is cleared again. A Load
        /// still running may report results after this.
        /// </summary>
        public virtual void Dispose()
        {
            serviceProvider.InvitePlayService.Error -= OnError;
            InvalidateCache();
        }
    }
}
