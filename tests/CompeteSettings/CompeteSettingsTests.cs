using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Analytics.Developer;
using CyleRa.Compete.Services.Analytics.Interfaces;
using CyleRa.Compete.Services.Analytics.Models;
using CyleRa.Compete.Services.ReviewApp;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using static Tests.CompeteSocial.CompeteSocialTests;

namespace Tests.CompeteSettings
{
    /// <summary>
    /// Compete's account screens as the app joins them: the more list, friends, notifications, the
    /// rating prompt and the device's push registration at the start.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompeteSettingsTests
    {
        const string Profile = "{\"ProfileId\":44,\"Name\":\"Ann Lee\",\"FirstName\":\"Ann\",\"LastName\":\"Lee\"}";
        const string Bob = "{\"ProfileId\":45,\"Name\":\"Bob Ray\",\"FirstName\":\"Bob\",\"LastName\":\"Ray\"}";

        static async Task<Application> SignedInApp()
        {
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = Profile;
            Api.Replies["/social/profiles/44"] = Profile;
            await SignIn();
            return StartApp();
        }

        // The start hands this device's push token to the notifications API under Compete's app id.
        [Fact]
        public void The_start_registers_the_device_for_pushes()
        {
            Load();
            var before = Api.Sent.Count(x => x.Request.RequestUri.AbsolutePath == "/api/DeviceRegistration");
            StartApp();
            try
            {
                for (var waited = 0; Api.Sent.Count(x => x.Request.RequestUri.AbsolutePath == "/api/DeviceRegistration") == before && waited < 100; waited++)
                    Thread.Sleep(100);
                var sent = Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/api/DeviceRegistration");
                Assert.Contains("AppID=cylera_compete_droid", sent.Request.RequestUri.Query);
                Assert.Matches("\"PushToken\":\"[0-9a-f]{32}\"", sent.Body);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The Account's more list leads to the analytics logs, which list the events reported
        // while recording was on.
        [Fact]
        public void The_more_list_opens_the_analytics_logs()
        {
            var app = StartApp();
            try
            {
                var logs = Locator.Get<IAnalyticsDebugLogsService>();
                logs.SetRecording(true);
                Locator.Get<IAnalyticsService>().ReportEvent(new ScreenEvent("Leaderboard"));
                logs.SetRecording(false);
                Locator.Get<IAnalyticsService>().ReportEvent(new ScreenEvent("Scorecard"));
                MainActivity.ShowMainActivity(app, FeatureItem.Account);
                Assert.Contains("\"Analytics Logs\" [5]", RunUntil("Analytics Logs"));
                ActivityThread.Tap("textViewMoreMenuItemTitle", 5);
                var screen = RunUntil("Leaderboard");
                Assert.Contains("Switch #switchTracking", screen);
                Assert.Contains("Leaderboard", screen);
                Assert.DoesNotContain("Scorecard", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // A friend's row opens the friend's public profile, which offers a friend no friend request.
        [Fact]
        public async Task A_friend_row_opens_the_public_profile()
        {
            var app = await SignedInApp();
            try
            {
                Api.Replies["/social/profiles/44/friends"] = "{\"Items\":[" + Bob + "],\"TotalRecords\":1,\"TotalPages\":1,\"Page\":1}";
                Api.Replies["/social/profiles/45"] = Bob.Replace("}", ",\"Relationship\":{\"Data\":1}}");
                MainActivity.ShowMainActivity(app, FeatureItem.FriendsList);
                RunUntil("\"Bob Ray\"");
                ActivityThread.Tap("NameProfile");
                var screen = RunUntil("#textViewPublicProfileName \"Bob Ray\"");
                Assert.StartsWith("CyleRa.Compete.Droid.Features.Profile.CompetePublicProfileActivity", screen);
                Assert.Contains("#textViewPublicProfileName \"Bob Ray\"", screen);
                Assert.Contains("#buttonPublicProfileFriendRequest \"Add Friend\" gone", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The social profile editor saves the skill level the golfer picked once from its spinner.
        [Fact]
        public async Task The_social_profile_editor_saves_the_picked_skill_level()
        {
            var app = await SignedInApp();
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Account);
                RunUntil("\"Profile\" [1]");
                ActivityThread.Tap("textViewMoreMenuItemTitle", 1);
                RunUntil("#detailButton \"Edit\" [3]");
                ActivityThread.Tap("detailButton", 3);
                RunUntil("\"Beginner\"");
                global::Host.AppHost.Execute("tap skillLevelSpinner");
                global::Host.AppHost.Execute("tap text1 3");
                global::Host.AppHost.Execute("tap saveButton 2");
                var put = Api.Sent.Last(x => x.Request.Method.Method == "PUT" && x.Request.RequestUri.AbsolutePath == "/social/profiles/44");
                Assert.Contains("{\"Description\":\"SkillLevel\",\"Value\":\"3\"}", put.Body);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // A friend request waiting for the golfer shows on the notifications screen with its time.
        [Fact]
        public async Task The_notifications_show_a_pending_friend_request()
        {
            var app = await SignedInApp();
            try
            {
                Api.Replies["/social/profiles/44/friend-requests"] = "{\"Items\":[{\"FriendRequestId\":7,\"CreatedDate\":\"" + DateTime.UtcNow.ToString("s") + "Z\",\"Status\":1,\"RequestorId\":45,\"InviterProfile\":" + Bob +
                    ",\"InviteeProfileId\":44,\"InviteeProfile\":" + Profile + "}],\"TotalRecords\":1,\"TotalPages\":1,\"Page\":1}";
                Api.Replies["/social/profile/44/reservation-invites/received"] = "{\"Items\":[],\"TotalRecords\":0,\"TotalPages\":0,\"Page\":1}";
                MainActivity.ShowMainActivity(app, FeatureItem.Competitions, deepLinkUrl: "https://compete.example/notifications");
                var screen = RunUntil("#invitationLabel \"Bob Ray\"");
                Assert.Contains("#invitationLabel \"Bob Ray\"", screen);
                Assert.Contains("TextView #userHour", screen);
            }
            finally
            {
                Api.Replies.Remove("/social/profiles/44/friend-requests");
                Api.Replies.Remove("/social/profile/44/reservation-invites/received");
                ActivityThread.Stop();
            }
        }

        // A competition award (a closed competition's winner) asks the golfer, once, to rate the app.
        [Fact]
        public async Task A_competition_award_asks_for_a_rating()
        {
            var app = StartApp();
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Competitions);
                RunUntil("#bottomNavigation");
                await Locator.Get<IReviewAppService>().TryToShowReviewAppAsync(ReviewAppAction.CompetitionAward);
                Assert.Contains("#review_app_rate_btn \"Rate the App\"", RunUntil("#review_app_rate_btn"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
