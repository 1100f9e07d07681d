using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Subscriptions.Services;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.ViewModels.Utils;
using Google.Android.Material.Tabs;
using Host;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteSocial
{
    /// <summary>
    /// Compete's competitions, social, notifications and watch screens as the app joins them.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompeteSocialTests
    {
        internal static Application StartApp() => AppHost.CreateApplication("compete", AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));

        internal static string RunUntil(string shown)
        {
            var screen = "";
            for (var wait = 0; wait < 50 && !screen.Contains(shown); wait++)
            {
                ActivityThread.RunUntilIdle();
                screen = ActivityThread.DumpScreen();
            }
            return screen;
        }

        // An unpaid golfer choosing a public competition gets the membership alert and goes no further.
        [Fact]
        public async Task A_public_competition_asks_an_unpaid_golfer_for_the_membership()
        {
            await SignIn();
            var presenter = AlertUtil.Presenter;
            AlertUtil.Presenter = Tests.CompeteCore.Screen.Of<IAlertPresenter>(out var alerts);
            var viewModel = new CreateCompetitionViewModel(Tests.CompeteCore.Screen.Of<ICreateCompetitionViewManager>(out var screen),
                Locator.Get<ICompetitionSetupService>(), Locator.Get<ICompeteLanreDorSubscriptionService>(), Locator.Get<IAuthenticationService>());
            viewModel.Initialize();
            viewModel.Load();
            var items = (System.Collections.Generic.List<CompetitionItemBase>)screen.WaitFor(nameof(ICreateCompetitionViewManager.CompetitionTypeListResponse))[0];
            items.OfType<CreateCompetitionTypeItem>().Single(x => x.Visibility == CompetitionVisibility.Public).TriggerOnClick();

            var alert = (Alert)alerts.WaitFor(nameof(IAlertPresenter.PresentAlertAsync))[0];
            AlertUtil.Presenter = presenter;
            Assert.Equal("LANREDOR Exclusive", alert.Title);
            Assert.DoesNotContain(screen.Calls, x => x.Name == nameof(ICreateCompetitionViewManager.ShowCompetitionSelectLocationView));
        }

        // The personal profile's pages sit under the Profile, Activity and Friends tabs. A golfer who saw her friend
        // on More's Friends and then went to Competitions finds the friend on the Friends page once the app is quiet:
        // the earlier list, which the back stack keeps and which still listens, does not hold it up.
        [Fact]
        public async Task The_personal_profile_turns_from_the_profile_page_to_the_friends_page()
        {
            const string iris = "{\"ProfileId\":46,\"Name\":\"Iris Marsh\",\"FirstName\":\"Iris\",\"LastName\":\"Marsh\"}";
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = Api.Replies["/social/profiles/44"] = "{\"ProfileId\":44,\"Name\":\"Ann Lee\"}";
            Api.Replies["/social/profiles/44/friends"] = "{\"Items\":[" + iris + "],\"TotalRecords\":1,\"TotalPages\":1,\"Page\":1}";
            await SignIn();
            var app = StartApp();
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Account);
                RunUntil("\"Friends\" [2]");
                ActivityThread.Tap("textViewMoreMenuItemTitle", 2);
                Assert.Contains("#NameProfile \"Iris Marsh\"", RunUntil("Iris Marsh"));
                ActivityThread.Tap("bottomNavigationItem", 1);
                CompetePersonalProfileActivity.ShowPersonalProfile(ActivityThread.CurrentActivity);
                Assert.Contains("#linearLayoutRecentRounds", RunUntil("#linearLayoutRecentRounds"));
                var tabs = (TabLayout)ActivityThread.FindView("profile_tab_layout");
                Assert.Equal(new[] { "Profile", "Activity", "Friends" }, Enumerable.Range(0, tabs.TabCount).Select(x => tabs.GetTabAt(x).Text));

                tabs.GetTabAt(2).Select();
                ActivityThread.RunUntilIdle();
                var screen = ActivityThread.DumpScreen();
                Assert.Contains("RecyclerView #friendsrecyclerview", screen);
                Assert.Contains("TextView #NameProfile \"Iris Marsh\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // Closing the friend picker with an invite not yet sent asks first; confirming closes it.
        [Fact]
        public async Task Confirming_the_close_of_the_friend_picker_with_an_unsent_invite_closes_it()
        {
            AnswerSocialProfile();
            Api.Replies["/social/profiles/44/friends"] = "{\"Items\":[],\"TotalRecords\":0,\"TotalPages\":0,\"Page\":1}";
            await SignIn();
            var app = StartApp();
            var presenter = AlertUtil.Presenter;
            AlertUtil.Presenter = Tests.CompeteCore.Screen.Of<IAlertPresenter>(out var alerts);
            try
            {
                var intent = new Android.Content.Intent(app, typeof(FriendListActivity));
                intent.PutExtra("SelectionMaxCount", 8);
                app.StartActivity(intent);
                RunUntil(CommonText.FriendRequestEmptyTextBtn);
                var picker = (FriendListActivity)ActivityThread.CurrentActivity;
                picker.SupportFragmentManager.Fragments.OfType<FriendListViewFragment>().Single().AddFriendViaEmail("dee@golf.test");

                AppHost.Execute("tap home");
                var alert = (Alert)alerts.WaitFor(nameof(IAlertPresenter.PresentAlertAsync))[0];
                var confirm = alert.Actions.Single(x => x.Title == CommonText.InviteFriendsConfirmCloseBtn1);
                confirm.Handler(confirm);
                ActivityThread.RunUntilIdle();
                Assert.True(picker.IsFinishing);
            }
            finally
            {
                AlertUtil.Presenter = presenter;
                ActivityThread.Stop();
            }
        }

        // A friend search that finds no golfer offers to invite them: tapping that row opens the share sheet with the
        // invitation.
        [Fact]
        public async Task A_friend_search_that_finds_no_golfer_shares_an_invitation()
        {
            AnswerSocialProfile();
            Api.Replies["/social/profiles/44/friend-suggestions"] = "{\"Items\":[],\"TotalRecords\":0,\"TotalPages\":0,\"Page\":1}";
            Api.Replies["/social/profiles/search"] = "[]";
            await SignIn();
            var app = StartApp();
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Account);
                RunUntil("\"Friends\" [2]");
                SearchFriendActivity.Show(ActivityThread.CurrentActivity);
                RunUntil("#searchBar");
                AppHost.Execute("type searchBar zzqx");
                Assert.Contains("TextView #textView5 \"Invite them to " + CommonText.BrandName + "\"", RunUntil("Invite them to"));

                // The invite row's selectable area (the screen's own comes after the list).
                AppHost.Execute("tap selectable 1");
                var screen = RunUntil("Share via");

                Assert.StartsWith("Android.App.ShareSheetActivity", screen);
                Assert.Contains(CommonText.JoinGnSms, screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The notifications link opens Compete's notifications, which ask a guest to log in.
        [Fact]
        public void The_notifications_link_opens_the_notifications_screen()
        {
            var app = Tests.Host.Guest.StartCompete();
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Competitions, deepLinkUrl: "https://compete.example/notifications");
                var screen = RunUntil("Log in to see notifications");
                Assert.StartsWith("CyleRa.Compete.Droid.Base.InstantFragmentActivity", screen);
                Assert.Contains("TextView #title \"Log in to see notifications\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The watch asks the phone for its golfer: signed in there, the watch home goes on to quick play.
        [Fact]
        public async Task The_watch_home_shows_quick_play_for_the_golfer_signed_in_on_the_phone()
        {
            Load();
            if (Directory.Exists(CyleRa.Compete.WatchApp.Core.Services.WatchCacheService.CachesFolderPath))
                Directory.Delete(CyleRa.Compete.WatchApp.Core.Services.WatchCacheService.CachesFolderPath, true);
            var shown = "";
            try
            {
                AnswerSocialProfile();
                await SignIn();
                shown = Watch.Start(AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
            }
            finally
            {
                ActivityThread.Stop();
            }
            Assert.Contains("watch home: signed in", shown);
            Assert.Contains("quick play: AL", shown);
        }

        static void AnswerSocialProfile() =>
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = "{\"ProfileId\":44,\"Name\":\"Ann Lee\",\"FirstName\":\"Ann\",\"LastName\":\"Lee\"}";
    }
}
