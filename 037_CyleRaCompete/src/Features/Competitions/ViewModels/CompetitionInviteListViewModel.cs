/*
 * Drives a paged list of people tied to one competition: registered entrants when the view asks
 * for confirmed status, otherwise invites filtered by the view's invite status. Load resets to
 * page one, fetches the competition and the signed-in profile, builds row items and hands them to
 * the view manager; LoadMore fetches the next page with the same status and appends. Row taps open
 * action sheets that lead, through a confirmation dialog, to revoking an invite or disqualifying
 * an entrant. After either succeeds, Load runs again. Network work runs on background tasks, and
 * every view call is marshalled through RunOnUiThread.
 */
namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using CyleRa.Compete.Alerts.Models;
    using CyleRa.Compete.Alerts.Util;
    using CyleRa.Compete.Base.Models;
    using CyleRa.Compete.Base.ViewModels;
    using CyleRa.Compete.CoursePlay.Util;
    using CyleRa.Compete.Features.Competitions.Models;
    using CyleRa.Compete.Services.Analytics.Util;
    using CyleRa.Compete.Services.Competitions.Util;
    using CyleRa.Compete.Services.GraphApi.Interfaces;
    using CyleRa.Compete.Services.GraphApi.Util;
    using CyleRa.Compete.Util;
    using Cylera.Mobile.Services.AuthenticationService;
    using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
    using CyleRa.Social.Media;

    public class CompetitionInviteListViewModel : BaseViewModel
    {
        /// <summary>
        /// Null when the user is not authenticated; ShowModifyInvites then never lets rows offer
        /// modify options.
        /// </summary>
        protected Cylera.Mobile.Services.Authentication.Models.UserProfile userProfile;
        /// <summary>
        /// Cached by LoadAsync and read by the builders, LoadMoreAsync and RemovePlayerAsync, so
        /// those rely on a prior successful load.
        /// </summary>
        protected CompetitionDetail competition;
        /// <summary>
        /// Page size sent to both services; a page whose built rows reach exactly this count gets a
        /// "more" marker row.
        /// </summary>
        private int itemsXPage = 20;
        /// <summary>
        /// One-based page index: LoadAsync resets it to 1 and LoadMoreAsync increments it before
        /// each fetch.
        /// </summary>
        private int currentPage = 1;
        public CompetitionInviteListViewModel(
            ICompetitionInviteListViewManager viewManager,
            ICompetitionEntriesService competitionEntriesService,
            ICompetitionsService competitionService,
            ICompetitionInvitesService competitionInvitesService,
            IAuthenticationService authenticationService,
            IBitmapPhotoRepository photoRepository)
            : base(viewManager)
        {
            // Every dependency is null-checked here, so a missing service fails at construction
            // rather than during a later background load.
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            CompetitionEntriesService = competitionEntriesService ?? throw new ArgumentNullException(nameof(competitionEntriesService));
            CompetitionService = competitionService ?? throw new ArgumentNullException(nameof(competitionService));
            CompetitionInvitesService = competitionInvitesService ?? throw new ArgumentNullException(nameof(competitionInvitesService));
        }

        protected ICompetitionInviteListViewManager ViewManager { get; set; }

        protected IBitmapPhotoRepository PhotoRepository { get; set; }

        protected IAuthenticationService AuthenticationService { get; set; }

        protected ICompetitionsService CompetitionService { get; set; }

        protected ICompetitionEntriesService CompetitionEntriesService { get; set; }

        protected ICompetitionInvitesService CompetitionInvitesService { get; set; }

        public void Initialize()
        {
        }

        public void Load()
        {
            // Busy is raised here on the UI thread and cleared at the end of LoadAsync, which runs
            // on a thread-pool task.
            RunOnUiThread(() => ViewManager.IsBusy(true));
            Task.Run(LoadAsync);
        }

        protected virtual async Task LoadAsync()
        {
            // Starting from page one lets a reload after a revoke or removal replace the list
            // rather than continue paging.
            this.currentPage = 1;
            if (await this.AuthenticationService.IsAuthenticated())
            {
                this.userProfile = await this.AuthenticationService.GetUserProfileAsync();
            }
            else
            {
                this.userProfile = null;
            }

            try
            {
                // A failure here reaches the outer catch and HandleError, whereas failures
                // fetching the list itself are caught inside and end up as the empty-state row.
                this.competition = await this.CompetitionService.GetCompetitionDetailAsync((int)this.ViewManager.CompetitionId);
                // The list is built only when the first division has a positive id; otherwise no
                // response is sent to the view and only the busy flag is cleared.
                if (this.ViewManager.CompetitionId > 0 && this.competition?.Divisions[0]?.DivisionId > 0)
                {
                    var invites = new List<ViewItem>();
                    // Confirmed status reads division entries instead of invites, so those rows
                    // come from the CompetitionDivisionEntry builder and lead to the remove-player
                    // flow.
                    if (ViewManager.InviteStatus == InviteStatus.Confirmed)
                    {
                        try
                        {
                            var entries = await CompetitionEntriesService.GetAllCompetitionEntriesAsync(
                            competition.CompetitionId,
                            competition.Divisions[0].DivisionId,
                            currentPage, itemsXPage);
                            invites.AddRange(BuildInvitesItems(entries?.Items));

                            // With a page size of 20, twenty entry rows become twenty-one items,
                            // the last being the load-more marker; nineteen rows get no marker.
                            if (invites?.Count == itemsXPage)
                            {
                                invites.Add(new ViewItemMore());
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            var itemsResult = await CompetitionInvitesService.GetCompetitionInvitesAsync(competition.CompetitionId, currentPage, itemsXPage, ViewManager.InviteStatus);
                            if (itemsResult != null)
                            {
                                if (itemsResult.Items?.Count > 0)
                                {
                                    invites.AddRange(BuildInvitesItems(itemsResult.Items));
                                    // Invites with neither a customer nor an email produce no row,
                                    // so a full page of 20 invites can build fewer than 20 rows
                                    // and then carry no marker.
                                    if (invites?.Count == itemsXPage)
                                    {
                                        invites.Add(new ViewItemMore());
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Also reached when a fetch threw and was swallowed, so the view shows the
                    // status-specific message instead of an error.
                    if (invites?.Count == 0)
                    {
                        invites.Add(new InvitedEmptyItem() { Clickable = false, Enabled = true, Message = GetEmptyMessage() });
                    }

                    // The flag is false for this first page and true for pages appended by
                    // LoadMoreAsync.
                    RunOnUiThread(() => ViewManager.InvitesResponse(invites, false));
                }
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            // Runs after both success and handled errors, balancing the busy flag set in Load.
            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        /// <summary>
        /// Builds rows for registered entrants. Every row is clickable and opens the remove sheet,
        /// while the view manager's CanModifyInvites alone decides whether the options affordance
        /// shows.
        /// </summary>
        protected virtual List<BaseInviteItem> BuildInvitesItems(List<CompetitionDivisionEntry> entries)
        {
            // Handicap text is added only when the cached competition reports handicaps enabled;
            // with no competition loaded it is left out.
            var showHandicap = this.competition?.IsHandicapEnabled() ?? false;
            var invitesItems = new List<BaseInviteItem>();

            if (entries?.Count > 0)
            {
                foreach (var item in entries)
                {
                    string hcp = null;
                    if (showHandicap)
                    {
                        // Produces "HCP: " followed by the text ScorecardUtil formats from the
                        // entry's playing handicap.
                        hcp = $"HCP: {ScorecardUtil.GetHcpText(item.PlayingHandicap)}";
                    }

                    var invite = new InvitedFriendItem()
                    {
                        CustomerId = item.CustomerProfile?.CustomerId.ToString() ?? string.Empty,
                        ImageUrl = PhotoRepository.GetPhotoWebUrl(item.CustomerProfile?.AvatarUri ?? string.Empty),
                        FullName = item.CustomerProfile.GetName(),
                        Hcp = hcp,
                        Enabled = true,
                        Clickable = true,
                        Click = () => ShowMoreOptions(item),
                        ShowMoreOption = ViewManager.CanModifyInvites
                    };

                    // Initials are derived after construction because they depend on the FullName
                    // just assigned.
                    invite.Initials = invite.FullName.Initials();
                    invitesItems.Add(invite);
                }
            }

            return invitesItems;
        }

        /// <summary>
        /// Returns true only if all three conditions hold: the list is not showing removed invites,
        /// the competition ends later than the current UTC time, and the signed-in user is one of
        /// the invite's senders.
        /// </summary>
        protected bool ShowModifyInvites(CompetitionInvite invite)
        {
            var notAccepted = ViewManager.InviteStatus != InviteStatus.Removed;
            var upcoming = competition.EndTimeUtc > DateTime.Now.ToUniversalTime();
            var invitedByMe = false;

            if (userProfile != null)
            {
                foreach (var sender in invite.SentBy)
                {
                    // The profile Guid is a string, so each sender's customer id is converted and
                    // compared ignoring case; the loop stops at the first match.
                    if (userProfile.Guid.Equals(sender.Customer.CustomerId.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        invitedByMe = true;
                        break;
                    }
                }
            }

            return notAccepted && invitedByMe && upcoming;
        }

        /// <summary>
        /// Builds rows for invites. A known customer yields a named row, otherwise a non-blank
        /// email yields an email row, and an invite with neither is skipped.
        /// </summary>
        protected virtual List<BaseInviteItem> BuildInvitesItems(List<CompetitionInvite> items)
        {
            var invites = new List<BaseInviteItem>();
            foreach (var item in items)
            {
                if (item.InviteeCustomer != null)
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    var it = new InvitedFriendItem()
#pragma warning restore CS0618 // Type or member is obsolete
                    {
                        CustomerId = item.InviteeCustomer?.CustomerId.ToString() ?? string.Empty,
                        ImageUrl = PhotoRepository.GetPhotoWebUrl(item.InviteeCustomer?.AvatarUri ?? string.Empty),
                        FullName = $"{item.InviteeCustomer?.FirstName ?? string.Empty} {item.InviteeCustomer?.LastName ?? string.Empty}".Trim(),
                        Enabled = true,
                        Clickable = ViewManager.InviteStatus != InviteStatus.Removed,
                        Click = () => ShowMoreOptions(item),
                        ShowMoreOption = ShowModifyInvites(item)
                    };

                    it.Initials = it.FullName.Initials();
                    invites.Add(it);
                }
                else if (!string.IsNullOrWhiteSpace(item.InviteeEmail))
                {
                    var it = new InvitedByEmailItem()
                    {
                        Enabled = true,
                        Clickable = ViewManager.InviteStatus != InviteStatus.Removed,
                        Email = item.InviteeEmail,
                        Initials = item.InviteeEmail.Substring(0, 1).ToUpper(),
                        Click = () => ShowMoreOptions(item),
                        ShowMoreOption = ShowModifyInvites(item)
                    };

                    invites.Add(it);
                }
            }

            return invites;
        }

        /// <summary>
        /// Texts for the placeholder row LoadAsync adds when a page comes back empty; a status
        /// outside the three listed yields an empty message.
        /// </summary>
        protected virtual string GetEmptyMessage()
        {
            switch (ViewManager.InviteStatus)
            {
                case InviteStatus.Invited:
                    return "Currently, there are no pending invites for this competition.";
                case InviteStatus.Confirmed:
                    return "Currently, there are no golfers are registered for this competition.";
                case InviteStatus.Removed:
                    return "Currently, there are no declined invites for this competition.";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// No busy indicator is raised for paging; the view's load-more row serves that role and is
        /// either replaced by results or removed.
        /// </summary>
        public void LoadMore()
        {
            Task.Run(LoadMoreAsync);
        }

        /// <summary>
        /// Uses the competition cached by LoadAsync and the same status rules, but sends the new
        /// rows as an appended page.
        /// </summary>
        protected virtual async Task LoadMoreAsync()
        {
            var invites = new List<ViewItem>();

            // The index moves forward before the fetch and stays there whether the fetch returns
            // rows, none or throws.
            this.currentPage++;

            if (ViewManager.InviteStatus == InviteStatus.Confirmed)
            {
                try
                {
                    var entries = await CompetitionEntriesService.GetAllCompetitionEntriesAsync(
                    competition.CompetitionId,
                    competition.Divisions[0].DivisionId,
                    currentPage, itemsXPage);
                    if (entries != null)
                    {
                        if (entries.Items?.Count > 0)
                        {
                            invites.AddRange(BuildInvitesItems(entries.Items));
                            if (invites?.Count == itemsXPage)
                            {
                                invites.Add(new ViewItemMore());
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    var itemsResult = await CompetitionInvitesService.GetCompetitionInvitesAsync(competition.CompetitionId, currentPage, itemsXPage, ViewManager.InviteStatus);
                    if (itemsResult != null)
                    {
                        if (itemsResult.Items?.Count > 0)
                        {
                            invites.AddRange(BuildInvitesItems(itemsResult.Items));
                            if (invites?.Count == itemsXPage)
                            {
                                invites.Add(new ViewItemMore());
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // An empty result, including one from a swallowed failure, tells the view to drop its
            // load-more row so paging stops.
            if (invites.Count > 0)
            {
                RunOnUiThread(() => ViewManager.InvitesResponse(invites, true));
            }
            else
            {
                RunOnUiThread(() => ViewManager.RemoveLoadMoreItem());
            }
        }

        /// <summary>
        /// Only pending invites get an action sheet; taps on invites with any other status do
        /// nothing.
        /// </summary>
        protected virtual void ShowMoreOptions(CompetitionInvite invite)
        {
            Alert.Builder alertBuilder = null;
            switch (invite.Status)
            {
                case InviteStatus.Invited:
                    RunOnUiThread(() =>
                    {
                        // The builder is created inside the UI-thread callback because presenting
                        // the alert must happen on that thread.
                        alertBuilder = new Alert.Builder();
                        alertBuilder.SetStyle(AlertStyle.Sheet)
                                    .AddAction("Revoke Invite", AlertActionStyle.Destructive, alert => ShowRevokeInviteDialog(alert, invite))
                                    .AddAction("Cancel", AlertActionStyle.Cancel, null);
                        AlertUtil.PresentAlert(alertBuilder.Build());
                    });
                    break;
            }
        }

        /// <summary>
        /// Handles taps on entrant rows, offering removal behind the same two-step
        /// sheet-then-confirm pattern used for invites.
        /// </summary>
        private void ShowMoreOptions(CompetitionDivisionEntry entry)
        {
            Alert.Builder alertBuilder = null;
            RunOnUiThread(() =>
            {
                alertBuilder = new Alert.Builder();
                alertBuilder.SetStyle(AlertStyle.Sheet)
                            .AddAction("Remove", AlertActionStyle.Destructive, alert => ShowRemoveFromCompDialog(alert, entry))
                            .AddAction("Cancel", AlertActionStyle.Cancel, null);
                AlertUtil.PresentAlert(alertBuilder.Build());
            });
        }

        protected virtual void ShowRemoveFromCompDialog(AlertAction alert, CompetitionDivisionEntry entry)
        {
            RunOnUiThread(() =>
            {
                var alertBuilder = new Alert.Builder();
                alertBuilder.SetTitle("Are you sure?")
                .SetMessage("This will remove the golfer from the competition and they will be unable to re-join.")
                .AddAction("Remove", AlertActionStyle.Destructive, (x) => RemovePlayer(entry))
                .AddAction("Cancel", AlertActionStyle.Cancel, null);
                AlertUtil.PresentAlert(alertBuilder.Build());
            });
        }

        protected virtual void ShowRevokeInviteDialog(AlertAction alert, CompetitionInvite invite)
        {
            RunOnUiThread(() =>
            {
                var alertBuilder = new Alert.Builder();
                alertBuilder.SetTitle("Are you sure?")
                .SetMessage("This will remove your invite and the golfer will be unable to join the competition.")
                .AddAction("Remove", AlertActionStyle.Destructive, (x) => RevokeInvite(invite))
                .AddAction("Cancel", AlertActionStyle.Cancel, null);
                AlertUtil.PresentAlert(alertBuilder.Build());
            });
        }

        protected virtual void RevokeInvite(CompetitionInvite invite)
        {
            // Busy is raised before the background revoke starts; RevokeInviteAsync clears it on
            // failure, while on success Load takes over and LoadAsync clears it.
            RunOnUiThread(() => ViewManager.IsBusy(true));
            Task.Run(() => RevokeInviteAsync(invite));
        }

        protected virtual async Task RevokeInviteAsync(CompetitionInvite invite)
        {
            // The service offers revoking by customer id or by email, so the branch follows how
            // the invite was addressed, matching the rows built for it.
            if (invite.InviteeCustomer != null)
            {
                try
                {
                    await CompetitionInvitesService.RevokeCompetitionInviteAsync((int)ViewManager.CompetitionId, invite.InviteeCustomer.CustomerId.ToString());
                    // Reloading from page one shows the list without the revoked invite; Load
                    // raises busy again and its own completion clears it.
                    Load();
                }
                catch (Exception e)
                {
                    HandleError(e);
                    RunOnUiThread(() => ViewManager.IsBusy(false));
                }
            }
            else if (!string.IsNullOrWhiteSpace(invite.InviteeEmail))
            {
                try
                {
                    await CompetitionInvitesService.RevokeCompetitionInviteByEmailAsync((int)ViewManager.CompetitionId, invite.InviteeEmail);
                    Load();
                }
                catch (Exception e)
                {
                    HandleError(e);
                    RunOnUiThread(() => ViewManager.IsBusy(false));
                }
            }
            else
            {
                // An invite with neither a customer nor an email has nothing to revoke, so only
                // the busy flag is cleared.
                RunOnUiThread(() => ViewManager.IsBusy(false));
            }
        }

        protected virtual void RemovePlayer(CompetitionDivisionEntry entry)
        {
            RunOnUiThread(() => ViewManager.IsBusy(true));
            Task.Run(() => RemovePlayerAsync(entry));
            // The analytics event is reported as soon as the removal task is scheduled, before its
            // outcome is known.
            AnalyticsFactory.ReportCompetitionEntryRemoved();
        }

        protected virtual async Task RemovePlayerAsync(CompetitionDivisionEntry entry)
        {
            try
            {
                // Removal targets the first division of the cached competition, the same division
                // the entry list was loaded from.
                var response = await CompetitionEntriesService.DisqualifyCompetitionEntryAsync((int)ViewManager.CompetitionId, competition.Divisions[0].DivisionId, entry.CustomerProfile.CustomerId.ToString());
                if (response != null)
                {
                    // A successful disqualification frees a place, so the view is told it may
                    // offer inviting again before the list reloads; a null response skips both.
                    RunOnUiThread(() => this.ViewManager.UpdateCanInviteOption?.Invoke(true));
                    Load();
                }
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            // Cleared whether removal succeeded, failed or returned null; the reload started by
            // Load runs on its own task and sets and clears busy itself.
            RunOnUiThread(() => ViewManager.IsBusy(false));
        }
    }
}
