using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Features.Invites.ViewManagers;
using CyleRa.Compete.Features.Invites.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.Invites.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteCore
{
    /// <summary>
    /// Competitions: search, create, leaderboard, join and withdraw, through the app's own view models.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompetitionJobsTests
    {
        [Fact]
        public async Task SearchNearby_ListsWhatTheServiceFindsForTheChosenFilters()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/search/stateAndCountry"] = Ok("{\"Data\":[" + Competition(5, "Spring Cup", 25) + "],\"SuggestedData\":[],\"Paging\":{\"Page\":1,\"RecordsPerPage\":10}}");
            var viewModel = Search(out var screen);
            ((SearchDateRangeFilterItem)viewModel.Filters.Single(x => x is SearchDateRangeFilterItem)).Until = new DateTime(2027, 3, 5);
            var types = (SearchRoundTypeFilterItem)viewModel.Filters.Single(x => x is SearchRoundTypeFilterItem);
            types.RoundTypeFilterSelected = types.RoundTypes[1];

            viewModel.Load();

            var item = (GeoSearchCompItem)((List<BaseGeoSearchItem>)screen.WaitFor(nameof(ICompetitionSearchViewManager.CompetitionsResponse))[0]).Single();
            Assert.Equal(("Spring Cup", "Pine Hills", "$25"), (item.CompetitionName, item.CourseName, item.EntryFee));
            var body = Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/stateAndCountry")).Body;
            Assert.Contains("\"EndDate\":\"2027-03-05T00:00:00\"", body);
            Assert.Contains("\"GameFormat\":" + (int)GameFormat.StrokePlay + ",", body);
            Assert.Contains("\"Radius\":50,", body);
        }

        [Fact]
        public async Task SearchLoadMore_ShowsTheLastShortPage()
        {
            await SignIn();
            string Page(params int[] ids) => Ok("{\"Data\":[" + string.Join(",", ids.Select(id => Competition(id, "Cup " + id, 0))) + "],\"Paging\":{\"Page\":1,\"RecordsPerPage\":2}}");
            Api.Replies["/api/v2/compete/competitions/search/stateAndCountry"] = Page(5, 6);
            var viewModel = Search(out var screen);
            viewModel.Load();
            Assert.Equal(2, ((List<BaseGeoSearchItem>)screen.WaitFor(nameof(ICompetitionSearchViewManager.CompetitionsResponse))[0]).Count);
            Api.Replies["/api/v2/compete/competitions/search/stateAndCountry"] = Page(7);

            viewModel.LoadMore();

            var more = (List<BaseGeoSearchItem>)screen.WaitFor(nameof(ICompetitionSearchViewManager.LoadMoreCompetitionResponse))[0];
            Assert.Equal("Cup 7", ((GeoSearchCompItem)more.Single()).CompetitionName);
            Assert.Contains("\"Page\":2,", Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/stateAndCountry")).Body);
        }

        [Fact]
        public async Task SearchFilterChangedAfterLoadMore_AsksForTheFirstPageAgain()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/search/stateAndCountry"] = Ok("{\"Data\":[" + Competition(5, "Cup 5", 0) + "],\"Paging\":{\"Page\":1,\"RecordsPerPage\":1}}");
            var viewModel = Search(out var screen);
            viewModel.Load();
            screen.WaitFor(nameof(ICompetitionSearchViewManager.CompetitionsResponse));
            string SentPage() => System.Text.RegularExpressions.Regex.Match(Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/stateAndCountry")).Body, "\"Page\":\\d+").Value;
            var firstPage = SentPage();
            viewModel.LoadMore();
            screen.WaitFor(nameof(ICompetitionSearchViewManager.LoadMoreCompetitionResponse));

            var distance = (SearchDistanceFilterItem)viewModel.Filters.Single(x => x is SearchDistanceFilterItem);
            distance.Distance = 25;
            distance.SetFilterAction();

            screen.WaitFor(nameof(ICompetitionSearchViewManager.CompetitionsResponse));
            Assert.Equal(firstPage, SentPage());
        }

        // Signed in with no competitions and location off, the home list is short; a sponsor placed further down still shows, last.
        [Fact]
        public async Task Home_ASponsorPlacedPastAShortListShowsLast()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/createdOrJoined"] = Ok("{\"Items\":[],\"Paging\":{\"Page\":1,\"RecordsPerPage\":5}}");
            Api.Replies["/api/cylera_compete_droid_prod"] = "{\"specificSettings\":{\"adds\":[{\"index\":6,\"enabled\":true,\"title\":\"Pro Shop\"}]}}";
            var network = Screen.Of<Cylera.Mobile.Services.Common.MessageHandler.INetworkStatusProvider>(out var networkScreen);
            networkScreen.Answers["IsInternetConnected"] = true;
            var viewModel = new CompetitionsViewModel(Screen.Of<CyleRa.Compete.Competitions.ViewManagers.ICompetitionsViewManager>(out var screen), Locator.Get<IAuthenticationService>(),
                Locator.Get<ISocialProfileService>(), Locator.Get<IBitmapPhotoRepository>(), Locator.Get<ICompetitionsService>(), Locator.Get<ICompetitionLookupService>(),
                Locator.Get<IDeviceLocationManager>(), Locator.Get<Cylera.Mobile.Notification.Model.Service.INotificationService>(),
                new CyleRa.Compete.Services.AppSettings.AppSettingService(Locator.Get<CyleRa.Compete.Services.AppSettings.Providers.IAppSettingApiProvider>()), network);

            try
            {
                viewModel.ReloadView();

                var items = (List<BaseCompetitionHomeItem>)screen.WaitFor(nameof(CyleRa.Compete.Competitions.ViewManagers.ICompetitionsViewManager.LoadDataResponse))[0];
                Assert.Equal("Pro Shop", Assert.IsType<CompetitionHomeAddItem>(items.Last()).Adds.Title);
            }
            finally
            {
                // The sponsors must not reach a later start's settings.
                lock (Api.Replies) Api.Replies.Remove("/api/cylera_compete_droid_prod");
            }
        }

        [Fact]
        public async Task MyCompetitionsLoadMorePast_AnEmptyPageEndsThePastListNotTheActiveOne()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/createdOrJoined"] = Ok("{\"Items\":[],\"Paging\":{\"Page\":2,\"RecordsPerPage\":20}}");
            var viewModel = new MyCompetitionsViewModel(Screen.Of<IMyCompetitionsViewManager>(out var screen), Locator.Get<ICompetitionLookupService>(), Locator.Get<IAuthenticationService>());

            viewModel.LoadMorePastCompetition();

            Assert.Empty((List<BaseCompetitionHomeItem>)screen.WaitFor(nameof(IMyCompetitionsViewManager.LoadMorePastCompetitionResponse))[0]);
        }

        // A page loaded into the Active strip stays in the strip that shows, after its row is bound again.
        [Fact]
        public void MyCompetitionsStrip_KeepsALoadedPageWhenItsRowIsBoundAgain()
        {
            var app = StartAndroid();
            try
            {
                var adapter = new CyleRa.Compete.Droid.Features.Competitions.CompetitionHomeAdapter();
                adapter.UpdateData(new List<BaseCompetitionHomeItem> { new CompetitionHomeItem { Competitions = new List<BaseCompetitionItem> { new BaseCompetitionLoadMoreItem() } } });
                var row = (CyleRa.Compete.Droid.Features.Competitions.CompetitionHomeRowViewHolder)adapter.OnCreateViewHolder(new Android.Widget.LinearLayout(app), adapter.GetItemViewType(0));
                adapter.OnBindViewHolder(row, 0);
                adapter.OnBindViewHolder(row, 0);

                adapter.LoadMoreStripItems(new List<BaseCompetitionItem> { new OwnCompetitionItem() });

                Assert.IsType<OwnCompetitionItem>(Assert.Single(((CyleRa.Compete.Droid.Features.Competitions.CompetitionItemsAdapter)row.List.GetAdapter()).Items));
            }
            finally
            {
                Android.App.ActivityThread.Stop();
            }
        }

        [Fact]
        public async Task Leaderboard_FavouritesFirstThenEveryoneByPosition()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/5"] = Ok(Competition(5, "Spring Cup", 0));
            string Entry(int position, bool favourite) => "{\"DisplayOrder\":" + position + ",\"IsFavorited\":" + (favourite ? "true" : "false") +
                ",\"ThruHole\":18,\"Rank\":{\"Rank\":" + position + "},\"Holes\":[{\"Status\":2}],\"PlayerProfile\":{\"FirstName\":\"P" + position + "\",\"LastName\":\"Lee\"}}";
            Api.Replies["/api/v2/compete/competitions/5/divisions/1/rounds/2/leaderBoard"] = Ok("{\"Items\":[" + Entry(2, true) + "," + Entry(1, false) + "],\"Paging\":{}}");
            var view = Screen.Of<ILiveLeaderboardViewManager>(out var screen);
            screen.Answers["get_CompetitionId"] = 5L;
            var viewModel = new LiveLeaderboardViewModel(view, Locator.Get<ICompetitionsService>(), Locator.Get<ICompetitionLeaderboardsService>(), Locator.Get<IBitmapPhotoRepository>());

            viewModel.Load();

            var items = (List<BaseLeaderboardItem>)screen.WaitFor(nameof(ILiveLeaderboardViewManager.LeaderboardResponse))[1];
            Assert.Equal(new[] { 2, 1, 2 }, items.OfType<LeaderboardItem>().Select(x => x.Position));
            Assert.Equal(new[] { "MY FAVORITES", "FULL LEADERBOARD" }, items.OfType<LeaderboardTitleItem>().Select(x => x.Title));
        }

        [Fact]
        public async Task Leaderboard_ATieInACompletedCompetitionShowsTPrefix()
        {
            await SignIn();
            Api.Replies["/api/v2/compete/competitions/5"] = Ok(Competition(5, "Spring Cup", 0, ",\"CompetitionStatus\":2"));
            string Entry(int order) => "{\"DisplayOrder\":" + order + ",\"ThruHole\":18,\"Rank\":{\"Rank\":1,\"Tied\":true},\"Holes\":[{\"Status\":2}],\"PlayerProfile\":{\"FirstName\":\"P" + order + "\",\"LastName\":\"Lee\"}}";
            Api.Replies["/api/v2/compete/competitions/5/divisions/1/rounds/2/leaderBoard"] = Ok("{\"Items\":[" + Entry(1) + "," + Entry(2) + "],\"Paging\":{}}");
            var view = Screen.Of<ILiveLeaderboardViewManager>(out var screen);
            screen.Answers["get_CompetitionId"] = 5L;
            var viewModel = new LiveLeaderboardViewModel(view, Locator.Get<ICompetitionsService>(), Locator.Get<ICompetitionLeaderboardsService>(), Locator.Get<IBitmapPhotoRepository>());

            viewModel.Load();

            var items = (List<BaseLeaderboardItem>)screen.WaitFor(nameof(ILiveLeaderboardViewManager.LeaderboardResponse))[1];
            Assert.Equal(new[] { "T1", "T1" }, items.OfType<LeaderboardItem>().Select(x => x.PositionLabel));
        }

        [Fact]
        public async Task Invitations_ListsTheCompetitionInviteWhichOpensTheCompetition()
        {
            await SignIn();
            Api.Replies["/api/v2/invite/received"] = Ok("{\"Items\":[{\"InviteId\":3,\"InviteType\":1,\"CompetitionSummary\":" + Competition(5, "Spring Cup", 10) + "}],\"Paging\":{}}");
            Api.Replies["/api/v1/customer/friends/requests/received"] = Ok("{\"Items\":[],\"Paging\":{}}");
            var view = Screen.Of<IInvitationViewManager>(out var screen);
            var viewModel = new InvitationViewModel(view, Locator.Get<ICompeteInvitationService>(), Locator.Get<IBitmapPhotoRepository>(), Locator.Get<IAuthenticationService>());

            viewModel.Load(true);

            var invite = ((IList<ViewItem>)screen.WaitFor(nameof(IInvitationViewManager.ReloadInvitations))[0]).OfType<CompetitionInviteViewItem>().Single();
            invite.PrimaryAction();
            Assert.Equal(5L, screen.WaitFor(nameof(IInvitationViewManager.ShowInviteDetails))[0]);
        }

        [Fact]
        public async Task LeaveCompetition_WithdrawsTheEntryOnceConfirmed()
        {
            await SignIn();
            Alerts.Clear();
            Api.Replies["/api/v2/compete/competitions/5/divisions/1/entries/withdraw"] = Ok("{}");
            var screen = Details(",\"UserEntries\":[{\"DivisionId\":1,\"CustomerProfile\":{\"CustomerId\":\"" + CustomerId + "\"}}]");

            var bar = ((List<BaseCompDetailItem>)screen.WaitFor(nameof(ICompetitionDetailsViewManager.CompetitionDetailResponse))[0]).OfType<CompetitionDetailStatusBarItem>().Single();
            bar.Items.Concat(bar.Items.OfType<CompDetailStatusBarMoreItem>().SelectMany(x => x.MoreItems)).Single(x => x.ActionText == "Leave Competition").Action();
            var leave = ((Alert)Alerts.WaitFor("PresentAlertAsync")[0]).Actions.Single(x => x.Title == "Leave");
            leave.Handler(leave);

            Assert.Equal("Confirmation", ((Alert)Alerts.WaitFor("PresentAlertAsync")[0]).Title);
            Assert.Equal(HttpMethod.Put, Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/withdraw")).Request.Method);
        }

        /// <summary>
        /// The search screen's view model, initialized, with course 77 answered.
        /// </summary>
        private static CompetitionSearchViewModel Search(out Screen screen)
        {
            Api.Replies["/api/v2/scoring/golfCourses/77/detail"] = Ok("{\"CourseId\":77,\"CourseName\":\"Pine Hills\"}");
            var viewModel = new CompetitionSearchViewModel(Screen.Of<ICompetitionSearchViewManager>(out screen), Locator.Get<ICompetitionLookupService>(), Locator.Get<IDeviceLocationManager>(), Locator.Get<IAuthenticationService>());
            viewModel.Initialize();
            return viewModel;
        }

        /// <summary>
        /// Opens the details of competition 5 (public, taking entries) with the given extra fields.
        /// </summary>
        private static Screen Details(string more)
        {
            Api.Replies["/api/v2/compete/competitions/5"] = Ok(Competition(5, "Spring Cup", 0, ",\"CompetitionVisibility\":1,\"EntryCutoffComputedUtc\":\"" + DateTime.UtcNow.AddDays(1).ToString("s") + "Z\"" + more));
            Api.Replies["/api/v2/scoring/golfCourses/77/detail"] = Ok("{\"CourseId\":77,\"CourseName\":\"Pine Hills\"}");
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = "{\"ProfileId\":42,\"FirstName\":\"Ann\"}";
            Api.Replies["/api/v2/compete/competitions/5/divisions/scoreSummary"] = Ok("[]");
            Api.Replies["/api/v2/compete/competitions/5/divisions/1/entries"] = Ok("{\"Items\":[],\"Paging\":{}}");
            var view = Screen.Of<ICompetitionDetailsViewManager>(out var screen);
            screen.Answers["get_CompetitionId"] = 5L;
            var viewModel = new CompetitionDetailsViewModel(view, Locator.Get<IAuthenticationService>(), Locator.Get<ISocialProfileService>(), Locator.Get<ICompetitionDetailsService>(),
                Locator.Get<ICompetitionEntriesService>(), Locator.Get<ICompetitionInvitesService>(), Locator.Get<IBitmapPhotoRepository>());
            viewModel.Initialize();
            viewModel.Load();
            return screen;
        }
    }
}
