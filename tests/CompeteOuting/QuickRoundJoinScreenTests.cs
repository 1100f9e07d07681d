using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Compete.Navigation.Models;
using Host;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteOuting
{
    [Collection("CompeteLocator")]
    public class QuickRoundJoinScreenTests
    {
        // The test's host part has loaded the app already: only the Android side starts here,
        // so the test's platform services stay registered.
        static Application StartAndroid()
        {
            var root = AppHost.FindRoot();
            ActivityThread.DataDirectory = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            return ActivityThread.Start(null, typeof(CyleRa.Compete.Droid.Resource), new[] { Path.Combine(root, "038_CyleRaCompeteDroid", "Resources") }
                .Concat(Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal).Select(d => Path.Combine(d, "Resources")).Where(Directory.Exists)));
        }

        /// <summary>
        /// Opens the join screen of outing 5's round 9, whose player round is the one given.
        /// </summary>
        static async Task OpenJoin(string playerRound)
        {
            await SignIn();
            Api.Replies["/api/v2/scoring/golfOutings/5/rounds/9"] = Ok("{\"GolfOutingRoundId\":9,\"CreatedBy\":{\"FirstName\":\"Bob\",\"LastName\":\"Ray\"}," +
                "\"GolfCourseSummary\":{\"CourseName\":\"Pines\"},\"PlayerRounds\":[" + playerRound + "]}");
            var app = StartAndroid();
            var data = Locator.Get<ICoursePlayDataContainer>();
            data.Put(5, "OutingIDKey");
            data.Put(9, "OutingRoundIDKey");
            app.StartActivity(new Intent(app, typeof(QuickRoundJoinActivity)));
            ActivityThread.RunUntilIdle(1000);
        }

        // The round's handicap row opens the handicap sheet; the handicap typed there is the one
        // the row shows once the sheet closes.
        [Fact]
        public async Task TheHandicapRowSetsTheHandicapInItsSheet()
        {
            try
            {
                await OpenJoin("{\"PlayerRoundId\":31,\"HandicapPercentage\":100}");

                Assert.Contains("#handicapInput", AppHost.Execute("tap handicap_value"));
                AppHost.Execute("type handicapInput 8.4");
                var screen = AppHost.Execute("back");
                Assert.DoesNotContain("#handicapInput", screen);
                Assert.Contains("TextView #handicap_value \"8.4\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The invites inbox shows an outing's invite with its round's course and tee date.
        [Fact]
        public async Task TheInvitesInboxShowsTheOutingsCourseAndDate()
        {
            await SignIn();
            Api.Replies["/api/v2/invite/received"] = Ok("{\"Items\":[{\"InviteId\":4,\"InviteType\":3,\"GolfOutingDetail\":{\"GolfOutingId\":6,\"RoundSummariesPaginated\":{\"Items\":[{\"GolfOutingRoundId\":8," +
                "\"TeeTimeUtc\":\"2027-05-15T15:00:00Z\",\"GolfCourseSummary\":{\"CourseName\":\"Pines\",\"Address\":{\"Municipality\":\"Denver\",\"StateProvince\":\"CO\"}}}]}}}],\"Paging\":{}}");
            Api.Replies["/api/v1/customer/friends/requests/received"] = Ok("{\"Items\":[],\"Paging\":{}}");
            try
            {
                MainActivity.ShowMainActivity(StartAndroid(), FeatureItem.Invites);
                var screen = "";
                for (var wait = 0; wait < 50 && !screen.Contains("\"Accept\""); wait++)
                {
                    ActivityThread.RunUntilIdle(200);
                    screen = ActivityThread.DumpScreen();
                }
                Assert.Contains("TextView #photo_title \"Pines\"", screen);
                Assert.Contains("TextView #photo_subtitle \"Denver, CO\"", screen);
                Assert.Contains("TextView #date \"" + new DateTime(2027, 5, 15, 15, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("MM/dd/yy") + "\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
