using System;
using System.Net.Http;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Mobile.Rewards.API;
using Host;
using Refit;
using Xunit;

namespace Tests.CourseAppRewards
{
    /// <summary>
    /// The Rewards tab of a signed-in golfer: points and rewards from the rewards API, and the
    /// rewards still to use (neither used nor expired) one tap away.
    /// </summary>
    [Collection("CompeteLocator")]
    public class RewardsTabTests
    {
        [Fact]
        public void ASignedInGolferSeesTheirPointsAndOpensTheRewardsToUse()
        {
            try
            {
                var main = FriendsScreenTests.StartApp();
                var backend = new FriendsScreenTests.Backend();
                backend.Answers["/rest/customers/pat@golf.test/rewards/profile"] = "{\"RewardsPoints\":40,\"PointsToNextReward\":60,\"Rewards\":["
                    + "{\"RewardName\":\"$10 off a round\",\"RewardCode\":\"TEN-OFF\",\"ExpirationDate\":\"2099-01-01\"},"
                    + "{\"RewardName\":\"Free range balls\",\"RewardCode\":\"USED\",\"WasUsed\":true,\"ExpirationDate\":\"2099-01-01\"},"
                    + "{\"RewardName\":\"Free cart\",\"RewardCode\":\"OLD\",\"ExpirationDate\":\"2001-01-01\"}]}";
                // The rewards API as the loader registers it, answered by the test's backend.
                Locator.RegisterInstance(RestService.For<ICyleRaRewardsApi>(new HttpClient(backend) { BaseAddress = new Uri("https://api.teetimes.example") }, CyleRaApiBuilder.GetRefitSettings()));
                Locator.RegisterInstance(FriendsScreenTests.SignedIn().Object);

                main.SelectTab(2);
                ActivityThread.RunUntilIdle();

                var screen = ActivityThread.DumpScreen();
                Assert.Contains("TextView #rewardsPointsLabel \"40\"", screen);
                Assert.Contains("TextView #availableLabel \"1\"", screen);
                var available = AppHost.Execute("tap rewardsAvailableViewHolder");

                Assert.IsType<RewardsAvailableActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("TextView #rewardsNameLabel \"$10 off a round\"", available);
                Assert.DoesNotContain("Free range balls", available);
                Assert.DoesNotContain("Free cart", available);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
