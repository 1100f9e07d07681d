using System.Net.Http;
using Firebase.RemoteConfig;
using Tests.CompeteCompetitions;
using Xunit;
using static Tests.CompeteCore.CompeteHost;
using static Tests.CompeteNav.AccountCreationTests;

namespace Tests.CompeteHandicap
{
    [Collection("CompeteLocator")]
    public class PlayHomeLinkTests
    {
        private const string Fetch = "/v1/projects/com.cylera.compete/namespaces/firebase:fetch";

        // With linked handicaps in the remote config, the play home of a golfer with none linked
        // offers linking once; closing the offer points to Account Settings, and the wager card
        // opens the pools sign-in.
        [Fact]
        public void ThePlayHomeOffersLinkingFromTheRemoteConfig_AndItsWagerCardOpensPools()
        {
            var remoteConfig = FirebaseRemoteConfig.Instance;
            var client = remoteConfig.HttpClient;
            remoteConfig.HttpClient = new HttpClient(Api);
            Api.Replies[Fetch] = "{\"entries\":{\"LinkedHandicapConfig\":\"{}\"},\"state\":\"UPDATE\"}";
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
                        Api.Replies[Fetch] = "{\"state\":\"NO_TEMPLATE\"}";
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
