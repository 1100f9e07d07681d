/*
 * Builds the friend list for inviting people to one competition division and sends the chosen
 * invites. LoadAsync first fetches the competition's existing invites and the division's entries
 * in parallel, then runs the base load. BuildFriendItem checks each friend against those two lists
 * and returns a disabled item for anyone already entered or invited. SendFriendSelection splits
 * the selection by type into guest email addresses and customer ids, and sends both in one request
 * on a background task. Initialize must run before LoadAsync or BuildFriendItem, because it
 * resolves the two services and creates the lists they read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    public class CompInvitesFriendListViewModel : BaseFriendListViewModel
    {
        protected ICompetitionInvitesService competitionInvitesService;
        protected ICompetitionEntriesService competitionEntriesService;
        /// <summary>
        /// Each successful load replaces this list, and a null response becomes an empty list, so
        /// BuildFriendItem never calls Any on null.
        /// </summary>
        protected List<CompetitionInvite> friendsInvited;
        protected List<CompetitionDivisionEntry> compEntries;

        public long CompetitionId { get; set; }
        public long DivisionId { get; set; }

        #region Constructors

        public CompInvitesFriendListViewModel(IBaseFriendListViewManager viewManager) : base(viewManager)
        {
        }

        #endregion

        #region Base Override Methods

        /// <summary>
        /// Returns false, so this list never asks for the base class's extra data.
        /// </summary>
        public override bool IsExtraDataRequiered => false;

        public override string GuestInviteSectionTitle => TextResource.EmailInviteSectionTitle;

        public override string GuestInviteSectionModifyTitle => TextResource.EmailInviteSectionModifyTitle;

        public override string GuestInviteSectionDescription => TextResource.EmailInviteSectionDescription;

        public override string GuestInviteSectionActionTitle => TextResource.EmailInviteSectionActionTitle;

        public override void Initialize()
        {
            base.Initialize();
            // Both services come from the locator here rather than the constructor, so they stay
            // null until Initialize runs.
            competitionInvitesService = Locator.Get<ICompetitionInvitesService>();
            competitionEntriesService = Locator.Get<ICompetitionEntriesService>();
            friendsInvited = new List<CompetitionInvite>();
            compEntries = new List<CompetitionDivisionEntry>();
        }

        protected async override Task LoadAsync()
        {
            IsLoading = true;
            try
            {
                // Both requests start before either is awaited, so the two fetches overlap, and
                // WhenAll waits for both.
                var task1 = competitionInvitesService.GetCompetitionInvitesAsync((int) CompetitionId);
                var task2 = competitionEntriesService.GetAllCompetitionEntriesAsync((int) CompetitionId,
                    (int) DivisionId);
                await Task.WhenAll(task1, task2);
                // A null response or null Items falls back to an empty list, which is the same as
                // "nobody invited".
                friendsInvited = task1?.Result?.Items ?? new List<CompetitionInvite>();
                // A null Items here falls back to an empty list, which reads as "nobody entered".
                compEntries = task2.Result?.Items ?? new List<CompetitionDivisionEntry>();
            }
            catch
            {
            }

            // This runs after the try block whether or not the fetches failed. If they failed, the
            // lists keep their earlier contents, which are empty after Initialize.
            await base.LoadAsync();
        }

        protected override CustomerProfileViewItem BuildFriendItem(CustomerBase profileSummary)
        {
            // The entry check comes first, so a friend who has both entered and been invited shows
            // as "Entered". Entries with a null CustomerProfile never match.
            if (compEntries.Any(x => x.CustomerProfile?.CustomerId == profileSummary.CustomerId))
            {
                return new CompInviteProfileViewItem()
                {
                    Data = profileSummary,
                    Enabled = false,
                    Clickable = false,
                    State = "Entered",
                    Decoration = ViewItem.DecorationStyle.None
                };
            }

            // Friends are matched by CustomerId against each invite's invitee, and invites with no
            // InviteeCustomer are skipped.
            if (friendsInvited.Any(x => x.InviteeCustomer?.CustomerId == profileSummary.CustomerId))
            {
                return new CompInviteProfileViewItem()
                {
                    Data = profileSummary,
                    Enabled = false,
                    Clickable = false,
                    State = "Invited",
                    Decoration = ViewItem.DecorationStyle.None
                };
            }

            // A friend who has neither entered nor been invited gets the base class's normal
            // selectable item.
            return base.BuildFriendItem(profileSummary);
        }

        #endregion

        #region Action Methods

        public override void SendFriendSelection()
        {
            // The caller does not wait for this task. Only the send call inside it is guarded by a
            // catch.
            Task.Run(SendInvitesAsync);
        }

        private async Task SendInvitesAsync()
        {
            IsLoading = true;
            // If nothing is selected, no request is made and only the loading flag goes on and
            // back off.
            if (SelectedItems?.Count > 0)
            {
                var friendsToAdd = SelectedItems.Where(x => (x is GuestProfileSummary)).ToList();
                // This stays null unless at least one guest is selected, so the request carries
                // null rather than an empty list for that kind.
                List<string> guestsEmailAddress = null;
                if (friendsToAdd?.Count > 0)
                {
                    guestsEmailAddress = new List<string>();
                    foreach (var guest in friendsToAdd)
                    {
                        guestsEmailAddress.Add((guest as GuestProfileSummary).EmailAddress);
                    }
                }

                List<Guid> customerGrIds = null;
                // Registered customers are sent by their Guid CustomerId rather than by email. For
                // example, two guests and one customer give two EmailAddresses and one CustomerId.
                var customerGrs = SelectedItems.Where(x => (x is CustomerProfileSummary)).ToList();
                if (customerGrs?.Count > 0)
                {
                    customerGrIds = new List<Guid>();
                    foreach (var customerGr in customerGrs)
                    {
                        customerGrIds.Add((customerGr as CustomerProfileSummary).CustomerId);
                    }
                }

                // Guests and customers go out together in one request for the competition.
                var sendCompetitionInviteRequest = new SendCompetitionInviteRequest
                {
                    CompetitionId = (int) CompetitionId,
                    CustomerIds = customerGrIds,
                    EmailAddresses = guestsEmailAddress
                };
                try
                {
                    var inviteResult = await competitionInvitesService.SendCompetitionInvitesAsync((int) CompetitionId,
                        sendCompetitionInviteRequest);
                }
                catch (Exception ex)
                {
                    // A failed send is passed to HandleError, and execution still reaches the line
                    // that clears the loading flag.
                    HandleError(ex);
                }
            }

            IsLoading = false;
        }

        #endregion
    }
}
