using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Features.Competitions;
using CyleRa.Compete.Services.IntroScreen;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Tests.CompeteCore;
using Tests.CompeteNav;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using static Tests.CompeteNav.AccountCreationTests;

namespace Tests.CompeteCompetitions
{
    /// <summary>
    /// A signed-in golfer on a start past the intro: joining a competition, its leaderboard, a friend request.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompetitionJoinTests
    {
        /// <summary>Starts the app past the intro with the golfer signed in, its requests answered by the test's handler.</summary>
        internal static void StartSignedIn(Action test)
        {
            var reporting = ReportingUtil.DeviceReportingUtil;
            ReportingUtil.DeviceReportingUtil = new TestReporting(Api);
            AnswerSignIn();
            Api.Replies["/social/profiles/by/type/customer/" + CustomerId] = "{\"ProfileId\":42,\"FirstName\":\"Ann\"}";
            try
            {
                var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
                AppHost.CreateApplication("compete", AppHost.FindRoot(), data);
                Locator.Get<IAppIntroScreenService>().SetFirstInstall();
                // Signing in hands work to the main looper, which runs while the test waits.
                var signIn = Locator.Get<IAuthenticationService>().AuthenticateUserAsync(Email, "secret", null);
                for (var wait = 0; wait < 200 && !signIn.IsCompleted; wait++)
                {
                    ActivityThread.RunUntilIdle();
                    Thread.Sleep(50);
                }
                ActivityThread.Stop();
                AppHost.Start("compete", AppHost.FindRoot(), data);
                test();
            }
            finally
            {
                RegisterPlatform();
                CompeteNavHost.Stop();
                ReportingUtil.DeviceReportingUtil = reporting;
            }
        }

        [Fact]
        public void Joining_shows_the_join_step_then_the_registration_and_the_leaderboard_shows_each_score_to_par()
        {
            Api.Replies["/api/v2/compete/competitions/5"] = Ok(Competition(5, "Spring Cup", 0, ",\"CompetitionVisibility\":1,\"EntryCutoffComputedUtc\":\"" + DateTime.UtcNow.AddDays(1).ToString("s") +
                "Z\",\"StartTimeUtc\":\"" + DateTime.UtcNow.AddDays(-1).ToString("s") + "Z\""));
            Api.Replies["/api/v2/scoring/golfCourses/77/detail"] = Ok("{\"CourseId\":77,\"CourseName\":\"Pine Hills\"}");
            Api.Replies["/api/v2/compete/competitions/5/divisions/scoreSummary"] = Ok("[]");
            Api.Replies["/api/v2/compete/competitions/5/divisions/1/entries"] = Ok("{\"Items\":[],\"Paging\":{}}");
            Api.Replies["/api/v2/compete/competitions/5/divisions/1/rounds/2/leaderBoard"] = Ok("{\"Items\":[{\"__type\":\"IndividualStrokeLeaderBoardEntry:#Graph\",\"DisplayOrder\":1,\"NetToPar\":-2," +
                "\"ThruHole\":9,\"Rank\":{\"Rank\":1},\"Holes\":[{\"Status\":2}],\"PlayerProfile\":{\"FirstName\":\"Bo\",\"LastName\":\"Lee\"}}],\"Paging\":{}}");
            StartSignedIn(() =>
            {
                CompetitionDetailActivity.ShowCompetitionDetails(ActivityThread.CurrentActivity, 5);
                Await(null, "#competition_detail_action_btn \"Join Competition\"");

                Assert.Contains("\"Confirm & Join\"", Await("tap competition_detail_action_btn", "Confirm & Join"));
                Assert.Contains("\"You're Registered\"", Await("tap messageButton 2", "You're Registered"));
                Assert.Contains(Api.Sent, x => x.Request.Method == HttpMethod.Post && x.Request.RequestUri.AbsolutePath.EndsWith("/competitions/5/divisions/1/entries"));

                AppHost.Execute("tap messageButton 4");
                Assert.Contains("TextView #to_par_label \"-2\"", Await("tap detailRowButton 1", "#to_par_label \"-2\""));
            });
        }

        [Fact]
        public void The_invites_tab_lists_a_friend_request_which_is_accepted()
        {
            const string zed = "0c0ffee0-0000-4000-8000-000000000026";
            Api.Replies["/api/v2/invite/received"] = Ok("{\"Items\":[],\"Paging\":{}}");
            Api.Replies["/api/v1/customer/friends/requests/received"] = Ok("{\"Items\":[{\"Status\":1,\"SenderCustomerProfile\":{\"CustomerId\":\"" + zed +
                "\",\"FirstName\":\"Zed\",\"LastName\":\"Friend\"}}],\"Paging\":{}}");
            Api.Replies["/api/v1/customer/friends/requests/received/" + zed] = Ok("{}");
            StartSignedIn(() =>
            {
                Assert.Contains("TextView #title \"Zed Friend\"", Await("tap bottomNavigationItem 2", "Zed Friend"));

                AppHost.Execute("tap primary_btn 2");
                bool Accepted() => Api.Sent.Any(x => x.Request.Method == HttpMethod.Put && x.Request.RequestUri.AbsolutePath.EndsWith("/requests/received/" + zed));
                for (var wait = 0; wait < 100 && !Accepted(); wait++)
                    Thread.Sleep(50);
                Assert.True(Accepted());
            });
        }
    }
}
