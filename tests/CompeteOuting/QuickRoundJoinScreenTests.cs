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

        // A plus handicap set in the sheet opens again as a plus handicap, with the switch on.
        [Fact]
        public async Task APlusHandicapOpensAgainAsAPlusHandicap()
        {
            try
            {
                await OpenJoin("{\"PlayerRoundId\":31,\"HandicapPercentage\":100}");

                AppHost.Execute("tap handicap_value");
                AppHost.Execute("tap plusSwitch");
                AppHost.Execute("type handicapInput 2.5");
                Assert.Contains("TextView #handicap_value \"+2.5\"", AppHost.Execute("back"));

                var screen = AppHost.Execute("tap handicap_value");
                Assert.Contains("#handicapInput \"+2.5\"", screen);
                Assert.Contains("SwitchCompat #plusSwitch \"Plus handicap switch\" checked", screen);
                Assert.Contains("TextView #rangeText \"Enter a plus handicap from 0 to 10\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
