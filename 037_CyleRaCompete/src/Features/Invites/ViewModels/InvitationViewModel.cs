/*
 * Loads the user's pending invitations after an authentication check and turns them into a flat
 * list of section headers and invite items. The list is sorted by priority and handed to the view
 * manager on the UI thread. Each invite item carries accept and decline closures. Most of these go
 * through InvokeWithLoadingAsync, which calls the invitation service and then reloads with
 * fetchLatest set. Loading and actions run on the thread pool with the busy flag raised around
 * them, and view updates are marshaled back with RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Features.Invites.ViewManagers;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.Invites.Interfaces;
using CyleRa.Compete.Services.Invites.Models;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Media;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;

namespace CyleRa.Compete.Features.Invites.ViewModels
{
    /// <summary>
    /// View Model for the Invitation VM.
    /// </summary>
    public class InvitationViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// The cast runs on every access and yields null if the base view manager is not an
        /// IInvitationViewManager, which is why most calls below use ?.
        /// </summary>
        protected IInvitationViewManager ViewManager => BaseViewManager as IInvitationViewManager;
        protected ICompeteInvitationService InvitesService { get; }
        protected IAuthenticationService AuthService { get; }
        protected IBitmapPhotoRepository PhotoRepository { get; }
        protected readonly string DefaultCourseImageUrl = CompetitionUtil.DefaulCourseImage;

        #endregion

        #region Constructor

        /// <summary>
        /// A null service throws ArgumentNullException here, so later members can rely on all three
        /// being set. The view manager goes to the base constructor without a check in this class.
        /// </summary>
        public InvitationViewModel(
            IInvitationViewManager viewManager,
            ICompeteInvitationService invitesService,
            IBitmapPhotoRepository photoRepository,
            IAuthenticationService authService) : base(viewManager)
        {
            InvitesService = invitesService ?? throw new ArgumentNullException(nameof(invitesService));
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fire-and-forget: this starts LoadAsync on the thread pool and returns at once. Callers
        /// cannot await the load and see its failures only through HandleError.
        /// </summary>
        public virtual void Load(bool fetchLatest = false)
        {
            Task.Run(() => LoadAsync(fetchLatest));
        }

        public virtual async Task LoadAsync(bool fetchLatest = false)
        {
            // The busy flag is cleared at the end whether the load succeeds, needs sign-in or
            // fails, because every exception is caught below.
            IsBusy(true);

            try
            {
                var isAuthenticated = await AuthService.IsAuthenticated();
                if (isAuthenticated)
                {
                    // fetchLatest is passed straight to the service; the accept and decline
                    // actions reload with true after they change an invite.
                    var list = await InvitesService?.RefreshInvitationsAsync(fetchLatest);

                    OnInvitationsRefreshed(list);
                }
                else
                {
                    // Signed-out users get the sign-in prompt instead of a list, and no service
                    // call is made.
                    RequireAuthentication();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);

            }

            IsBusy(false);
        }

        #endregion

        #region Protected Method(s)

        /// <summary>
        /// Each invitation kind gets one header, added the first time that kind appears, followed
        /// by its items. A null or empty list produces only the empty-state item. A non-empty list
        /// in which no invitation matches a known kind produces no items at all, not the empty
        /// item.
        /// </summary>
        protected virtual void OnInvitationsRefreshed(IList<InvitationBase> list)
        {
            IList<ViewItem> viewItems = new List<ViewItem>();

            //Fetch our invitations.
            //Done so that we can filter and organize our data properly.
            if (list != null && list.Count > 0)
            { 
                //Hash Set used to add our header items once per invitation type.
                ISet<string> hashset = new HashSet<string>();

                //Iterate over our list.
                foreach (var item in list)
                {
                    //Pattern matching certain record types done in order to extract valid data.
                    //For example if we receive a FriendInviation type, we can create a FriendRequestViewItem and add a header to the invitation list if one hasn't been added yet.
                    if (item is FriendInvitation friendInvitation)
                    {
                        // The string keys in the hash set only record which headers are already in
                        // the list; they are never displayed.
                        var itemType = "FriendInvitation";

                        if (!hashset.Contains(itemType))
                        {
                            viewItems.Add(new FriendRequestHeaderViewItem());
                            hashset.Add(itemType);
                        }

                        viewItems.Add(GetFriendRequestItem(friendInvitation));
                        continue;
                    }

                    // Graph invitations are told apart by the runtime type of InviteData. One
                    // matching none of the three kinds below adds nothing.
                    if (item is GraphInvitation graphInvitation)
                    {
                        if (graphInvitation?.InviteData is CompetitionInvite competitionInvite)
                        {
                            var itemType = "CompetitionInvite";

                            if (!hashset.Contains(itemType))
                            {
                                viewItems.Add(new CompetitionInviteHeaderViewItem());
                                hashset.Add(itemType);
                            }

                            viewItems.Add(GetCompetitionInviteItem(competitionInvite));
                            continue;
                        }

                        if (graphInvitation?.InviteData is SharedScorecardInvite sharedScorecardInvite)
                        {
                            var itemType = "SharedScorecardInvite";

                            if (!hashset.Contains(itemType))
                            {
                                viewItems.Add(new GroupScoringInviteHeaderViewItem());
                                hashset.Add(itemType);
                            }

                            viewItems.Add(GetGroupScoringInviteItem(sharedScorecardInvite));
                            continue;
                        }

                        if (graphInvitation?.InviteData is GolfOutingInvite golfOutingInvite)
                        {
                            // Golf outings reuse the shared-scorecard key, so outing and scorecard
                            // invites sit under a single Group Play header. HashSet.Add returns
                            // false once the key exists, which folds the check and the insert into
                            // one call.
                            if (hashset.Add("SharedScorecardInvite"))
                            {
                                viewItems.Add(new GroupScoringInviteHeaderViewItem());
                            }

                            viewItems.Add(GetGolfOutingInviteItem(golfOutingInvite));
                        }
                    }
                }
            }
            else
            {
                viewItems.Add(new InviteEmptyViewItem());
            }

            //Fetch our organized viewItems and load our invites to the view.
            viewItems = viewItems.OrderBy(x => (x as IInvitePriority).Priority).ToList();
            // The stable OrderBy above keeps insertion order among entries with equal Priority.
            // Every entry must implement IInvitePriority, or the as-cast gives null and the sort
            // throws.
            ReloadInvites(viewItems);
        }

        /// <summary>
        /// Picks the first sender that is neither suppressed nor revoked. With none, or a null
        /// SentBy, it returns null and callers pass a null avatar URI to the photo repository.
        /// </summary>
        protected InviteSender GetInviteSender(InviteBase invite)
        {
            return invite?.SentBy?.FirstOrDefault(x => !x.Suppressed && !x.Revoked);
        }

        #endregion

        #region Friend Request Item

        /// <summary>
        /// The accept and decline closures capture the request data, so a tap acts on the
        /// invitation as it was when the list was built.
        /// </summary>
        protected FriendRequestViewItem GetFriendRequestItem(FriendInvitation friendInvitation)
        {
            var data = friendInvitation?.InviteData;
            var customerProfile = data?.SenderCustomerProfile;
            var photoUrl = PhotoRepository?.GetPhotoWebUrl(customerProfile?.AvatarUri);

            return new FriendRequestViewItem
            {
                Data = data,
                SenderPhotoUrl = photoUrl,
                AcceptInviteAction = () => AcceptFriendRequest(data),
                DeclineInviteAction = () => DeclineFriendRequest(data)
            };
        }

        protected virtual void AcceptFriendRequest(FriendRequest friendRequest)
        {
            // The sender id is read before any background work starts, so a request without a
            // sender profile throws here in the caller rather than reaching HandleError.
            var customerId = friendRequest.SenderCustomerProfile.CustomerId;

            InvokeWithLoadingAsync(() => InvitesService?.AcceptFriendRequestAsync(customerId));
        }

        protected virtual void DeclineFriendRequest(FriendRequest friendRequest)
        {
            var customerId = friendRequest.SenderCustomerProfile.CustomerId;

            InvokeWithLoadingAsync(() => InvitesService?.DeclineFriendRequestAsync(customerId));
        }

        #endregion

        #region Competition Invite Item

        /// <summary>
        /// Dates and entry fee are formatted once, when the item is built, from the competition
        /// summary.
        /// </summary>
        protected CompetitionInviteViewItem GetCompetitionInviteItem(CompetitionInvite competitionInvite)
        {
            var sender = GetInviteSender(competitionInvite);
            var photo = PhotoRepository?.GetPhotoWebUrl(sender?.Customer?.AvatarUri);
            var date     = GetInviteDateFormatted(competitionInvite?.CompetitionSummary);
            var entryFee = GetEntryFeeFormatted(competitionInvite?.CompetitionSummary);

            return new CompetitionInviteViewItem
            {
                Data = competitionInvite,
                SenderPhotoUrl = photo,
                Dates = date,
                EntryFee = entryFee,
                AcceptInviteAction = () => AcceptCompetitionInvite(competitionInvite),
                DeclineInviteAction = () => DeclineCompetitionInvite(competitionInvite)
            };
        }

        protected void AcceptCompetitionInvite(CompetitionInvite competitionInvite)
        {
            var competitionId = competitionInvite.CompetitionSummary.CompetitionId;

            // Accepting makes no service call: it opens the competition's invite details on the UI
            // thread, and the list is not reloaded.
            RunOnUiThread(() => ViewManager?.ShowInviteDetails(competitionId));
        }

        protected void DeclineCompetitionInvite(CompetitionInvite competitionInvite)
        {
            // The competition id serves as the reference id for the decline call.
            var referenceId = competitionInvite.CompetitionSummary.CompetitionId;

            InvokeWithLoadingAsync(() => InvitesService?.DeclineInviteRequestAsync(InviteType.CompetitionInvite, referenceId));
        }

        #endregion

        #region Group Scoring Invite Item

        protected GroupScoringInviteViewItem GetGroupScoringInviteItem(SharedScorecardInvite scorecardInvite)
        {
            var sender = GetInviteSender(scorecardInvite);
            var photo = PhotoRepository?.GetPhotoWebUrl(sender?.Customer?.AvatarUri);

            return new GroupScoringInviteViewItem
            {
                Data = scorecardInvite,
                SenderPhotoUrl = photo,
                AcceptInviteAction = () => AcceptScorecardInvite(scorecardInvite),
                DeclineInviteAction = () => DeclineScorecardInvite(scorecardInvite)
            };
        }

        protected void AcceptScorecardInvite(SharedScorecardInvite scorecardInvite)
        {
            // Without an invitee player round id, the accept tap does nothing.
            var playerRoundId = scorecardInvite?.InviteePlayerRoundId;

            if (playerRoundId.HasValue)
            {
                RoundStartUtil.TryJoiningGroupRound(ViewManager, playerRoundId.Value);
            }
        }

        /// <summary>
        /// An outing's round invite opens the join screen of the outing's round for the invitee.
        /// </summary>
        protected GroupScoringInviteViewItem GetGolfOutingInviteItem(GolfOutingInvite outingInvite)
        {
            // outingInvite is dereferenced without a null check, so callers must pass a non-null
            // invite.
            var outing = outingInvite.GolfOutingDetail;
            // Only the first round summary of the paginated list is used. With no rounds the id
            // falls back to 0, and that 0 is passed on when joining.
            var outingRoundId = outing?.RoundSummariesPaginated?.Items?.FirstOrDefault()?.GolfOutingRoundId ?? 0;

            // The round-start controller is resolved from the locator at tap time, and a missing
            // invitee id is sent as Guid.Empty. Declining an outing asks for no confirmation and
            // goes straight to the service with the outing id.
            return new GroupScoringInviteViewItem
            {
                Data = outingInvite,
                SenderPhotoUrl = PhotoRepository?.GetPhotoWebUrl(GetInviteSender(outingInvite)?.Customer?.AvatarUri),
                AcceptInviteAction = () => RunOnUiThread(() => Bootstrapping.Locator.Get<IRoundStartController>()
                    .JoinGolfOutingRound(outing.GolfOutingId, outingRoundId, outingInvite.InviteeCustomer?.CustomerId ?? Guid.Empty)),
                DeclineInviteAction = () => InvokeWithLoadingAsync(() => InvitesService?.DeclineInviteRequestAsync(InviteType.CompeteGolfOuting, outing.GolfOutingId))
            };
        }

        protected void DeclineScorecardInvite(SharedScorecardInvite scorecardInvite)
        {
            // Declining a shared scorecard first shows a confirmation alert. The service call runs
            // only from the destructive action, and Cancel does nothing.
            var alert = new Alert.Builder()
                .SetTitle(TextResource.DeclineGroupInviteTitle)
                .SetMessage(TextResource.DeclineGroupInviteMessage)
                .AddAction(TextResource.DeclineGroupInvite, AlertActionStyle.Destructive, action => 
                {
                    // The reference id is the scorecard id, read when the user confirms.
                    var referenceId = scorecardInvite.SharedScorecardId;

                    InvokeWithLoadingAsync(() => InvitesService?.DeclineInviteRequestAsync(InviteType.SharedScorecardInvite, referenceId));
                })
                .AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel)
                .Build();

            PresentAlert(alert);
        }

        #endregion

        /// <summary>
        /// Runs the action on the thread pool with the busy flag set; once the returned task
        /// completes it calls Load(true) to refresh from the latest data. A null func, or a null
        /// task when the service is absent, skips both the wait and the reload. Exceptions from
        /// invoking or awaiting go to HandleError, and then no reload happens.
        /// </summary>
        protected void InvokeWithLoadingAsync(Func<Task> func)
        {
            Task.Run(async () =>
            {
                IsBusy(true);

                try
                {
                    var task = func?.Invoke();

                    if (task != null)
                    { 
                        await task;

                        Load(true);
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                // Load returns without waiting, so this can run while the reload started above is
                // still in progress; LoadAsync raises and clears its own busy flag.
                IsBusy(false);
            });
        }

        /// <summary>
        /// The UTC times are formatted as given, without conversion to local time. With no start
        /// time the result is an empty string.
        /// </summary>
        protected virtual string GetInviteDateFormatted(CompetitionSummary cSummary)
        {
            var startDate = cSummary?.StartTimeUtc;
            var endDate   = cSummary?.EndTimeUtc;

            if (!startDate.HasValue)
            {
                return string.Empty;
            }

            var dateStr = startDate?.ToString("MMM d", CultureInfo.InvariantCulture);
            var hasEndDate = endDate.HasValue;
            var isSameYear  = hasEndDate && startDate?.Year == endDate?.Year;
            var isSameMonth = hasEndDate && startDate?.Month == endDate?.Month;
            // isSameDay depends on isSameYear, so equal day-of-year values in different years
            // still count as different days.
            var isSameDay   = isSameYear && startDate?.DayOfYear == endDate?.DayOfYear;

            // Within one month only the end day is appended: days 3 and 7 of the same month give
            // the abbreviated month followed by "3 - 7", all uppercased.
            if (isSameYear && isSameMonth && !isSameDay)
            {
                return $"{dateStr} - {endDate?.Day}".ToUpper(CultureInfo.InvariantCulture);
            }
            else if (hasEndDate && !isSameDay)
            {
                // Ends in different months or years are both written as month and day, with no
                // year shown, then uppercased.
                var entry = $"{dateStr}" + " - " + $"{endDate?.ToString("MMM d", CultureInfo.InvariantCulture)}";
                
                return entry.ToUpper(CultureInfo.InvariantCulture);
            }

            // With no end date, or an end on the same day, only the start is shown.
            return dateStr.ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A range appears only when both fees are positive. Min 10 and max 25 give "Entry: " and
        /// both amounts as currency in the current culture, and equal fees show one amount. Min 0
        /// with max 25 gives "Free". cSummary is read without a null check, so it must be non-null.
        /// </summary>
        protected virtual string GetEntryFeeFormatted(CompetitionSummary cSummary)
        {
            var dateStr = "Free";

            if (cSummary.MaximumEntryFee > 0M && cSummary.MinimumEntryFree > 0M)
            {
                dateStr = cSummary.MaximumEntryFee != cSummary.MinimumEntryFree
                    ? $"Entry: {cSummary.MinimumEntryFree:C} - {cSummary.MaximumEntryFee:C}"
                    : $"Entry: {cSummary.MinimumEntryFree:C}";
            }

            return dateStr;
        }

        /// <summary>
        /// Marshals the view update to the UI thread, since Load builds the list on the thread
        /// pool.
        /// </summary>
        protected virtual void ReloadInvites(IList<ViewItem> items)
        {
            RunOnUiThread(() => ViewManager?.ReloadInvitations(items));
        }

        protected virtual void RequireAuthentication()
        {
            // Shows the round-invitations sign-in title and description on the UI thread.
            RunOnUiThread(() => ViewManager.RequireAuthentication(TextResource.SignInRoundInvitationsTitle, TextResource.SignInRoundInvitationsDescription));
        }
    }
}
