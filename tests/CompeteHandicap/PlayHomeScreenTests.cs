using System;
using System.IO;
using System.Net.Http;
using Android.App;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Droid.Features.Settings;
using CyleRa.Compete.Navigation.Models;
using Firebase.RemoteConfig;
using Host;
using Tests.CompeteCompetitions;
using Tests.CompeteCore;
using Xunit;
using static Tests.CompeteNav.AccountCreationTests;

namespace Tests.CompeteHandicap
{
    [Collection("CompeteLocator")]
    public class PlayHomeScreenTests
    {
        // Account settings' connected accounts list each linked account by name with what it is
        // linked to; the handicap row opens the linked handicap home.
        [Fact]
        public async System.Threading.Tasks.Task ConnectedAccountsListTheLinkedAccounts()
        {
            await CompeteHost.SignIn();
            CompeteHost.Api.Replies["/api/v2/gpa/golfers/access"] = CompeteHost.Ok("{\"Id\":\"a1\",\"GolferId\":\"1234567\",\"AccessStatus\":3}");
            CompeteHost.Api.Replies["/api/v2/customer/wkw"] = CompeteHost.Ok("{\"WKWEmailAddress\":\"ann@pools.test\"}");
            ActivityThread.DataDirectory = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            var app = ActivityThread.Start(null, typeof(CyleRa.Compete.Droid.Resource),
                new[] { Path.Combine(AppHost.FindRoot(), AppHost.PartOf("compete"), "Resources") });
            try
            {
                ConnectedAccountsActivity.Show(app);
                ActivityThread.RunUntilIdle();

                var screen = ActivityThread.DumpScreen();
                Assert.StartsWith("CyleRa.Compete.Droid.Features.Settings.ConnectedAccountsActivity", screen);
                Assert.Contains("TextView #TitleLabel \"Handicap Index®\"", screen);
                Assert.Contains("TextView #DetailLabel \"ann@pools.test\"", screen);
                Assert.StartsWith("CyleRa.Compete.Droid.Features.HandicapLinking.LinkedHandicapHomeActivity", AppHost.Execute("tap TitleLabel"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // A linked golfer whose handicap history comes without a revision list gets the
        // start-round card in place of the revisions chart.
        [Fact]
        public async System.Threading.Tasks.Task TheLinkedHomeWithoutRevisionsShowsTheStartRoundCard()
        {
            await CompeteHost.SignIn();
            CompeteHost.Api.Replies["/social/profiles/by/type/customer/" + CompeteHost.CustomerId] = "{\"ProfileId\":42,\"FirstName\":\"Ann\"}";
            CompeteHost.Api.Replies["/api/v2/gpa/golfers/access"] = CompeteHost.Ok("{\"Id\":\"a1\",\"GolferId\":\"1234567\",\"AccessStatus\":2}");
            CompeteHost.Api.Replies["/api/v2/gpa/golfers/1234567"] = CompeteHost.Ok("{\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"HandicapIndexDisplay\":\"12.4\"}");
            CompeteHost.Api.Replies["/api/v2/gpa/golfers/1234567/handicapHistory"] = CompeteHost.Ok("{}");
            var app = CompeteHost.StartAndroid();
            try
            {
                app.StartActivity(new Android.Content.Intent(app, typeof(CyleRa.Compete.Droid.Features.HandicapLinking.LinkedHandicapHomeActivity)));
                var screen = Await(null, "\"Ann Lee\"");
                Assert.Contains("LinearLayout #EmptyCardStartRoundLayout\n", screen);
                Assert.Contains("LineChart #LineChart gone", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        private const string Fetch = "/v1/projects/com.cylera.compete/namespaces/firebase:fetch";

        // With linked handicaps in the remote config, the play home of a golfer with none linked
        // offers linking once; closing the offer points to Account Settings, and the wager card
        // opens the pools sign-in.
        [Fact]
        public void ThePlayHomeOffersLinkingFromTheRemoteConfig_AndItsWagerCardOpensPools()
        {
            var remoteConfig = FirebaseRemoteConfig.Instance;
            var client = remoteConfig.HttpClient;
            remoteConfig.HttpClient = new HttpClient(CompeteHost.Api);
            CompeteHost.Api.Replies[Fetch] = "{\"entries\":{\"LinkedHandicapConfig\":\"{}\"},\"state\":\"UPDATE\"}";
            CompeteHost.Api.Replies["/api/v2/gpa/golfers/access"] = CompeteHost.Ok("null");
            try
            {
                CompetitionJoinTests.StartSignedIn(() =>
                {
                    try
                    {
                        Assert.Contains("#promptText \"Link your Handicap Index®", Await("tap bottomNavigationItem 3", "#promptText"));
                        Assert.Contains("FrameLayout #fl_toast\n", Await("tap xBtn", "FrameLayout #fl_toast\n"));
                        Assert.StartsWith("CyleRa.Compete.Droid.Features.Pools.PoolsLoginActivity", Await("tap labelDescription 2", "PoolsLoginActivity"));
                    }
                    finally
                    {
                        // Later starts in this process find no linked-handicap settings again.
                        CompeteHost.Api.Replies[Fetch] = "{\"state\":\"NO_TEMPLATE\"}";
                        remoteConfig.FetchAndActivate().Wait();
                    }
                });
            }
            finally
            {
                remoteConfig.HttpClient = client;
            }
        }
    }
}
