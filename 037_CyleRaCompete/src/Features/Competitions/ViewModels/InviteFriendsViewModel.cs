/*
 * Drives the screen for inviting people to a competition. LoadAsync checks sign-in, then fetches
 * existing invites, the user's friends and the division entries at the same time, and hands the
 * view manager one flat list of headers, email invites and friend rows. Tapping rows or adding
 * emails toggles items in fullInvites, the shared selection that sets the send button state and is
 * read by SendInvitesAsync. Search filters the friends from the last load in memory. Initialize
 * must run before Load, Search or adding an email, because it creates the lists and the search
 * service those paths use. Loading and sending run on Task.Run, so every view update goes through
 * RunOnUiThread.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using CyleRa.Social.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class InviteFriendsViewModel : BaseViewModel
    {
        /// <summary>
        /// Runs the in-memory friend search; created by Initialize, so Search before Initialize has
        /// nothing to call.
        /// </summary>
        protected SearchService<List<ViewItem>, ViewItem> searchService;
        /// <summary>
        /// Email invites added on this screen; they are shown again under the email header on every
        /// load and search, even after being toggled off the send list.
        /// </summary>
        protected List<InviteEmailItem> invitesByEmail;
        /// <summary>
        /// The selection SendInvitesAsync sends, holding email and friend items together; whether
        /// its Count is above zero sets the send button state.
        /// </summary>
        protected List<InviteItem> fullInvites;
        /// <summary>
        /// Existing invites for the competition from the last load; after a successful load it is
        /// never null, and BuildFriendItemList reads it to flag friends as invited or declined.
        /// </summary>
        protected List<CompetitionInvite> friendsInvited;
        /// <summary>
        /// Friend rows from the last load; SearchAsync filters this list instead of calling a
        /// service.
        /// </summary>
        protected List<InviteFriendItem> friendsFullList;

        /// <summary>
        /// Alternates the two unauthenticated outcomes in LoadAsync: the first shows the login
        /// view, the next navigates back and resets the flag.
        /// </summary>
        protected bool backFromLogin = false;

        protected IInviteFriendsViewManager ViewManager { get; }
        protected Cylera.Mobile.Services.AuthenticationService.IAuthenticationService AuthenticationService { get; }
        protected IBitmapPhotoRepository PhotoRepository { get; }
        protected ICompetitionInvitesService CompetitionInvitesService { get; }
        protected ICustomerFriendsService FriendsService { get; }
        protected ICompetitionEntriesService CompetitionEntriesService { get; }

        protected int currentPage = 1;
        /// <summary>
        /// A load that returns exactly this many friends (20) gets a trailing ViewItemMore row.
        /// </summary>
        protected int itemsPerPage = 20;

        /// <summary>
        /// Each dependency is required; a null argument throws ArgumentNullException before any
        /// property is assigned.
        /// </summary>
        public InviteFriendsViewModel(IInviteFriendsViewManager viewManager, Cylera.Mobile.Services.AuthenticationService.IAuthenticationService authenticationService, ICompetitionEntriesService competitionEntriesService, ICompetitionInvitesService competitionInvitesService, ICustomerFriendsService friendsService,  IBitmapPhotoRepository photoRepository) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            CompetitionInvitesService = competitionInvitesService ?? throw new ArgumentNullException(nameof(competitionInvitesService));
            FriendsService = friendsService ?? throw new ArgumentNullException(nameof(friendsService));
            CompetitionEntriesService = competitionEntriesService ?? throw new ArgumentNullException(nameof(competitionEntriesService));
        }

        /// <summary>
        /// Only re-renders the given email invite's cell on the UI thread; it does not change
        /// fullInvites.
        /// </summary>
        public void ModifyInviteByEmail(InviteEmailItem inviteItem)
        {
            RunOnUiThread(() =>
            {
                ViewManager.UpdateInviteCell(inviteItem);
            });
        }

        /// <summary>
        /// Replaces the lists and the search service, which drops any selection and email invites,
        /// and resets paging to page 1 with 20 items.
        /// </summary>
        public void Initialize()
        {
            searchService = new SearchService<List<ViewItem>, ViewItem>(3);
            invitesByEmail = new List<InviteEmailItem>();
            fullInvites = new List<InviteItem>();

            currentPage = 1;
            itemsPerPage = 20;
        }

        /// <summary>
        /// Fire-and-forget: LoadAsync runs on the thread pool and reports errors through
        /// HandleError, so the caller gets no task to await.
        /// </summary>
        public void Load()
        {
            Task.Run(LoadAsync);
        }

        protected virtual async Task LoadAsync()
        {
            // Busy is switched off in finally, so every exit clears it, including the early
            // sign-in return and a failed service call.
            IsBusy(true);

            try
            {
                currentPage = 1;

                if (!await AuthenticationService.IsAuthenticated())
                {
                    if (!backFromLogin)
                    {
                        backFromLogin = true;
                        RunOnUiThread(ViewManager.ShowLoginView);
                    }
                    else
                    {
                        backFromLogin = false;
                        RunOnUiThread(ViewManager.NavigateBack);
                    }
                    return;
                }

                // Without a positive CompetitionId nothing is fetched and the view receives no
                // list.
                if (ViewManager.CompetitionId > 0)
                {
                    // The three requests start before any is awaited, so they run at the same
                    // time; if one fails, WhenAll throws into the catch and the view gets no new
                    // list.
                    var friendsInviteTask = CompetitionInvitesService.GetCompetitionInvitesAsync((int)ViewManager.CompetitionId);
                    // Page 1 with int.MaxValue as the size asks for every friend in one call.
                    var friendsTask = FriendsService.GetFriendsAsync(1, int.MaxValue);
                    var entriesTask = CompetitionEntriesService.GetAllCompetitionEntriesAsync((int)ViewManager.CompetitionId, ViewManager.DivisionId);

                    await Task.WhenAll(friendsInviteTask, friendsTask, entriesTask);
                    // A null result, null Items or an empty list all leave friendsInvited as an
                    // empty list, so BuildFriendItemList flags no friend as invited or declined.
                    if (friendsInviteTask.Result?.Items?.Count > 0)
                    {
                        friendsInvited = friendsInviteTask.Result.Items;
                    }
                    else
                    {
                        friendsInvited = new List<CompetitionInvite>();
                    }

                    var friendList = new List<ViewItem>();
                    friendList.AddRange(BuildInviteHeadersAndInviteByEmailsItems());
                    // When the friend call yields no Items, the view still gets the headers and
                    // email invites, and friendsFullList keeps its rows from any earlier load.
                    if (friendsTask.Result?.Items != null)
                    {
                        var resList = friendsTask.Result?.Items;
                        // Missing entries become an empty list, so no friend is marked as entered.
                        var friends = this.BuildFriendItemList(resList, entriesTask.Result?.Items ?? new List<CompetitionDivisionEntry>());
                        friendsFullList = friends;
                        friendList.AddRange(friends);
                        // Example: a load returning exactly 20 friends appends a ViewItemMore row;
                        // one returning 19 or 21 does not.
                        if (friends.Count == itemsPerPage)
                        {
                            friendList.Add(new ViewItemMore());
                        }
                    }

                    RunOnUiThread(() => { ViewManager.FriendsResponse(friendList); });
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                IsBusy(false);
            }
        }

        /// <summary>
        /// Builds the top of every list in order: the email header, the 'Invite a Friend' row wired
        /// to AddNewInviteByEmail, each email invite so far, then the friends header. LoadAsync and
        /// OnSearchQueryResult both use it, so the email section stays visible during a search.
        /// </summary>
        protected virtual List<ViewItem> BuildInviteHeadersAndInviteByEmailsItems()
        {
            List<ViewItem> viewItems = new List<ViewItem>() {
                new InviteFriendHeaderItem{Clickable = false, Title = "INVITE BY EMAIL" },
                new AddInviteByEmailItem
                {
                    Title= "Invite a Friend",
                    Clickable = true,
                    Enabled = true,
                    Click = AddNewInviteByEmail
                }
            };
            viewItems.AddRange(invitesByEmail);
            viewItems.Add(new InviteFriendHeaderItem { Clickable = false, Title = "CYLERA FRIENDS" });
            return viewItems;
        }

        /// <summary>
        /// Maps each profile to a row and sets its state from fullInvites, friendsInvited and the
        /// entries, so a reload keeps earlier selections ticked.
        /// </summary>
        protected virtual List<InviteFriendItem> BuildFriendItemList(List<CustomerProfileSummary> items, List<CompetitionDivisionEntry> entries)
        {
            List<InviteFriendItem> result = new List<InviteFriendItem>();
            foreach (var item in items)
            {
                // A non-blank city and a non-blank state are each followed by ', ', and then the
                // country is appended; for example City 'Leeds', a blank StateProvince and Country
                // 'UK' give 'Leeds, UK'.
                string address = (string.IsNullOrWhiteSpace(item.Address?.City) ? string.Empty : $"{item.Address.City}, ") +
                    (string.IsNullOrWhiteSpace(item.Address?.StateProvince) ? string.Empty : $"{item.Address.StateProvince}, ") +
                    (item.Address?.Country ?? string.Empty).Trim();

                var friend = new InviteFriendItem
                {
                    Clickable = true,
                    Enabled = true,
                    Address = address,
                    CustomerId = $"{item.CustomerId}",
                    FullName = $"{item.FirstName} {item.LastName}".Trim(),
                    ImageUrl = PhotoRepository.GetPhotoWebUrl(item.AvatarUri),
                    InviteBtnTitle = "Invite"
                };

                // Initials come from the trimmed full name. The flag below matches the CustomerId
                // string against fullInvites, so a friend selected before a reload comes back
                // selected.
                friend.Initials = CommonTextUtil.Initials(friend.FullName);

                // Set Flags
                friend.IsOnInviteList = fullInvites?.Any(x => x is InviteFriendItem && ((InviteFriendItem)x).CustomerId == friend.CustomerId) ?? false;
                // Only pending invites count as invited and only declined ones as declined; an
                // invite with any other status sets neither flag.
                friend.IsInvited = friendsInvited?.Any(x => x.InviteeCustomer?.CustomerId == item.CustomerId && x.Status == InviteStatus.Pending) ?? false;
                // Entry ids are compared as strings with case ignored, and withdrawn entries do
                // not count as joined.
                friend.IsJoined = (entries != null) ? entries.Any(x => x.CustomerProfile.CustomerId.ToString().Equals(item.CustomerId.ToString(), StringComparison.InvariantCultureIgnoreCase) && !x.IsWithdrawn) : false;
                friend.IsDeclined = friendsInvited?.Any(x => x.InviteeCustomer?.CustomerId == item.CustomerId && x.Status == InviteStatus.Declined) ?? false;
                
                // Button title priority is Entered, then Invited, then Declined; a friend with
                // none of these keeps 'Invite'.
                if (friend.IsJoined)
                {
                    friend.InviteBtnTitle = "Entered";
                }
                else if(friend.IsInvited)
                {
                    friend.InviteBtnTitle = "Invited";
                }
                else if(friend.IsDeclined)
                {
                    friend.InviteBtnTitle = "Declined";
                }

                // Only friends with no pending invite, entry or decline get a click handler, so
                // the other rows cannot be toggled onto the list.
                if (!friend.IsInvited && !friend.IsJoined && !friend.IsDeclined)
                {
                    friend.Click = () =>
                    {
                        ModifyInvite(friend);
                    };
                }

                result.Add(friend);
            }
            return result;
        }

        public void LoadMore()
        {
        }

        protected virtual async Task LoadMoreAsync()
        {
        }

        /// <summary>
        /// Clearing a search reloads from the services instead of reusing friendsFullList.
        /// </summary>
        public void ClearSearch()
        {
            Load();
        }

        public void Search(string value)
        {
            // Queries shorter than three characters after trimming are ignored and the current
            // list stays on screen; for example ' ab ' becomes 'ab' and does nothing.
            value = value?.Trim() ?? string.Empty;

            if (!string.IsNullOrWhiteSpace(value) && value.Length >= 3)
            {
                searchService.Search(value, () =>
                {
                    return SearchAsync(value);
                }, OnSearchQueryResult, true);
            }
        }

        /// <summary>
        /// Search results get the same header and email section as a full load, but never a
        /// ViewItemMore row.
        /// </summary>
        protected virtual void OnSearchQueryResult(string search, List<ViewItem> result)
        {
            var friendList = new List<ViewItem>();
            friendList.AddRange(BuildInviteHeadersAndInviteByEmailsItems());
            friendList.AddRange(result);
            RunOnUiThread(() => { ViewManager.SearchResponse(friendList); });
        }

        /// <summary>
        /// Filters in memory with a case-insensitive substring match on FullName; for example 'ann'
        /// matches 'Joanne Smith'. Before any load has filled friendsFullList it returns an empty
        /// list.
        /// </summary>
        protected virtual async Task<List<ViewItem>> SearchAsync(string search)
        {
            List<ViewItem> resultList = new List<ViewItem>();

            search = search.Trim();
            if(friendsFullList?.Count > 0)
            {
                var friendsFiltered = friendsFullList.Where(x => x.FullName.ToLower().Contains(search.ToLower()) ).ToList();
                resultList.AddRange(friendsFiltered);
            }

            return resultList;
        }

        /// <summary>
        /// Click handler of the 'Invite a Friend' row built in
        /// BuildInviteHeadersAndInviteByEmailsItems.
        /// </summary>
        protected virtual void AddNewInviteByEmail()
        {
            RunOnUiThread(ViewManager.ShowAddNewInviteByEmail);
        }

        /// <summary>
        /// True when the address is not yet among the email invites, with case ignored;
        /// AddNewInviteByEmail(string) does not check for duplicates itself.
        /// </summary>
        public bool VerifyEmail(string email)
        {
            return !invitesByEmail.Any(x => x.Email.Equals(email, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// A new email invite starts on the send list and is added to both invitesByEmail and
        /// fullInvites. Its Click goes through ModifyInvite to the modify view, and its
        /// ModifyAction toggles it on or off the send list.
        /// </summary>
        public void AddNewInviteByEmail(string email)
        {
            InviteEmailItem emailInvite = new InviteEmailItem
            {
                Clickable = true,
                Enabled = true,
                Email = email,
                IsOnInviteList = true
            };
            emailInvite.Click=()=>{
                ModifyInvite(emailInvite);
            };
            emailInvite.ModifyAction = () =>
            {
                ModifyEmailInvite(emailInvite);
            };
            invitesByEmail.Add(emailInvite);
            fullInvites.Add(emailInvite);
            this.RunOnUiThread(() =>
            {
                ViewManager.AddNewInviteByEmail(emailInvite);
            });

            this.RunOnUiThread(() =>
            {
                ViewManager.UpdateSenInviteButton(fullInvites.Count > 0);
            });
        }

        /// <summary>
        /// Email items are not toggled here; they open the modify view, where ModifyAction toggles
        /// them. Friend items flip IsOnInviteList, update fullInvites, then refresh their cell and
        /// the send button.
        /// </summary>
        protected virtual void ModifyInvite(InviteItem invite)
        {
            if(invite is InviteEmailItem emailItem)
            {
                RunOnUiThread(() =>
                {
                    ViewManager.ShowEmailInviteToModify(emailItem);
                });
                return;
            }

            invite.IsOnInviteList = !invite.IsOnInviteList;

            AddOrRemoveInvite(invite);
            RunOnUiThread(() =>
            {
                ViewManager.UpdateInviteCell(invite);
            });
            RunOnUiThread(() =>
            {
                ViewManager.UpdateSenInviteButton(fullInvites.Count > 0);
            });
        }

        /// <summary>
        /// Toggles with no type check; turning an email invite off removes it from fullInvites
        /// only, so it stays in invitesByEmail and remains listed.
        /// </summary>
        protected virtual void ModifyEmailInvite(InviteItem invite)
        {
            invite.IsOnInviteList = !invite.IsOnInviteList;

            AddOrRemoveInvite(invite);
            RunOnUiThread(() =>
            {
                ViewManager.UpdateInviteCell(invite);
            });
            RunOnUiThread(() =>
            {
                ViewManager.UpdateSenInviteButton(fullInvites.Count > 0);
            });
        }

        /// <summary>
        /// Friends match by CustomerId. Adding an item already present, or removing one that is
        /// absent, changes nothing.
        /// </summary>
        protected virtual void AddOrRemoveInvite(InviteItem invite)
        {
            if(invite.IsOnInviteList)
            {
                if(!fullInvites.Any(x => IsSameInvite(x, invite)))
                {
                    fullInvites.Add(invite);
                }
            }
            else
            {
                fullInvites.RemoveAll(x => IsSameInvite(x, invite));
            }
        }

        /// <summary>
        /// Email items match only by reference. Friend items also match by CustomerId, so a row
        /// rebuilt by a later load counts as the one selected before it.
        /// </summary>
        private static bool IsSameInvite(InviteItem x, InviteItem invite)
        {
            return x == invite || (x is InviteFriendItem a && invite is InviteFriendItem b && a.CustomerId == b.CustomerId);
        }

        /// <summary>
        /// Sets busy on the UI thread first, then sends on the thread pool; SendInvitesAsync clears
        /// busy.
        /// </summary>
        public void SendInvites()
        {
            RunOnUiThread(() =>
            {
                ViewManager.IsBusy(true);
            });
            Task.Run(SendInvitesAsync);
        }

        protected virtual async Task SendInvitesAsync()
        {
            if (fullInvites?.Count > 0)
            {
                // Splits the selection by type; each list stays null when nothing of that kind is
                // selected, so the request carries null rather than an empty list.
                var emailInvites = fullInvites.Where(x => x is InviteEmailItem).ToList();
                List<string> email = null;

                if (emailInvites?.Count > 0)
                {
                    email = new List<string>();
                    foreach (var item in emailInvites)
                    {
                        email.Add((item as InviteEmailItem).Email);
                    }
                }

                List<Guid> customersId = null;
                var invites = fullInvites.Where(x => x is InviteFriendItem).ToList();

                if (invites?.Count > 0)
                {
                    customersId = new List<Guid>();
                    foreach (var item in invites)
                    {
                        // CustomerId is kept as text, and new Guid parses it back, so it must hold
                        // a Guid string.
                        customersId.Add(new Guid((item as InviteFriendItem).CustomerId));
                    }
                }

                var invite = new SendCompetitionInviteRequest
                {
                    CompetitionId = (int)this.ViewManager.CompetitionId,
                    CustomerIds = customersId,
                    EmailAddresses = email
                };

                try
                {
                    // On success the view is told the invites were sent. On failure the error is
                    // reported and the action button is re-enabled. Neither path clears
                    // fullInvites.
                    var sending = await CompetitionInvitesService.SendCompetitionInvitesAsync((int)ViewManager.CompetitionId, invite);
                    RunOnUiThread(ViewManager.InvitesSended);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                    RunOnUiThread(() =>
                    {
                        ViewManager.ChangeStateToActionBtn(true);
                    });
                }
            }
            // Busy is cleared after the send attempt, and straight away when nothing is selected.
            RunOnUiThread(() =>
            {
                ViewManager.IsBusy(false);
            });
        }
    }

    public class InviteFriendHeaderItem : ViewItem
    {
        public string Title { get; set; }
    }
    public class AddInviteByEmailItem: ViewItem
    {
        public string Title {get;set;}
    }

    public class InviteItem : ViewItem
    {
        public bool IsOnInviteList { get; set; }
        public bool IsInvited { get; set; }
        public bool IsJoined { get; set; }
    }

    public class InviteEmailItem : InviteItem
    {
        public string Email { get; set; }

        public Action ModifyAction { get; set; }
    }

    public class InviteFriendItem : InviteItem
    {
        public string CustomerId { get; set; }
        public string ImageUrl { get; set; }
        public string Initials { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string InviteBtnTitle { get; set; }
        public bool IsDeclined { get; internal set; }
    }

    public class ViewItemMore : ViewItem
    {
    }
}
