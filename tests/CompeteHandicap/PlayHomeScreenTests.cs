using System;
using System.IO;
using Android.App;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Navigation.Models;
using Host;
using Tests.CompeteCore;
using Xunit;

namespace Tests.CompeteHandicap
{
    [Collection("CompeteLocator")]
    public class PlayHomeScreenTests
    {
        // The Play tab shows the play home: the profile header, the find-friends button and the
        // card list, with the account-settings notice hidden until asked for. (The app's services
        // are the test host's, so the screen runs on the stand-in without a second loader run.)
        [Fact]
        public void ThePlayTabOpensThePlayHome()
        {
            Assert.Null(CompeteHost.Load());
            ActivityThread.DataDirectory = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            var app = ActivityThread.Start(null, typeof(CyleRa.Compete.Droid.Resource),
                new[] { Path.Combine(AppHost.FindRoot(), AppHost.PartOf("compete"), "Resources") });
            try
            {
                MainActivity.ShowMainActivity(app, FeatureItem.Play);
                ActivityThread.RunUntilIdle();

                var screen = ActivityThread.DumpScreen();
                Assert.Contains("RecyclerView #recyclerview", screen);
                Assert.Contains("#btnFindFriends", screen);
                Assert.Contains("#fl_toast gone", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
