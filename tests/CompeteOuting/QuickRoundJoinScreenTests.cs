using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using Host;
using Xunit;
using static Tests.CompeteCore.CompeteHost;

namespace Tests.CompeteOuting
{
    [Collection("CompeteLocator")]
    public class QuickRoundJoinScreenTests
    {
        // The join screen hosted full screen by its activity has no bottom sheet to expand.
        [Fact]
        public async Task TheJoinActivityShowsTheInvitedRound()
        {
            await SignIn();
            Api.Replies["/api/v2/scoring/golfOutings/5/rounds/9"] = Ok("{\"GolfOutingRoundId\":9,\"CreatedBy\":{\"FirstName\":\"Bob\",\"LastName\":\"Ray\"}," +
                "\"GolfCourseSummary\":{\"CourseName\":\"Pines\"},\"PlayerRounds\":[{\"PlayerRoundId\":31,\"MarkerName\":\"Blue\"}]}");
            // The test's host part has loaded the app already: only the Android side starts here,
            // so the test's platform services stay registered.
            var root = AppHost.FindRoot();
            ActivityThread.DataDirectory = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            var app = ActivityThread.Start(null, typeof(CyleRa.Compete.Droid.Resource), new[] { Path.Combine(root, "038_CyleRaCompeteDroid", "Resources") }
                .Concat(Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal).Select(d => Path.Combine(d, "Resources")).Where(Directory.Exists)));
            try
            {
                var data = Locator.Get<ICoursePlayDataContainer>();
                data.Put(5, "OutingIDKey");
                data.Put(9, "OutingRoundIDKey");
                app.StartActivity(new Intent(app, typeof(QuickRoundJoinActivity)));
                ActivityThread.RunUntilIdle(1000);

                var screen = ActivityThread.DumpScreen();
                Assert.StartsWith("CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup.QuickRoundJoinActivity", screen);
                Assert.Contains("\"Join Bob Ray's round\"", screen);
                Assert.Contains("\"Pines\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
