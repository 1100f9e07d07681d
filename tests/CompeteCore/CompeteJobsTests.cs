using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Compete.Services.Subscriptions.Services;
using Xunit;

namespace Tests.CompeteCore
{
    /// <summary>
    /// The Compete jobs through the app's own view models and services as its loader joins them.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompeteJobsTests
    {
        [Fact]
        public async Task Subscription_CountsOnlyWhileRunning()
        {
            await CompeteHost.SignIn();
            var path = "/rest/channel/21400/customers/" + CompeteHost.Email + "/product-subscriptions";
            var subscriptions = Locator.Get<ICompeteLanreDorSubscriptionService>();
            string Subscription(int startDays, int endDays, bool expired) =>
                "[{\"StartDate\":\"" + System.DateTime.Now.AddDays(startDays).ToString("s") + "\",\"ExpirationDate\":\"" + System.DateTime.Now.AddDays(endDays).ToString("s") +
                "\",\"IsExpired\":" + (expired ? "true" : "false") + ",\"Product\":{\"ProductIsActive\":true}}]";

            CompeteHost.Api.Replies[path] = Subscription(-30, 30, false);
            Assert.True(await subscriptions.AuthenticatedUserHasLanreDorSubscriptionAsync());

            CompeteHost.Api.Replies[path] = Subscription(-30, -1, false);
            Assert.False(await subscriptions.AuthenticatedUserHasLanreDorSubscriptionAsync());

            CompeteHost.Api.Replies[path] = Subscription(-30, 30, true);
            Assert.False(await subscriptions.AuthenticatedUserHasLanreDorSubscriptionAsync());
        }

        [Fact]
        public async Task SideGames_OfferedPerCategoryForTheChosenCourse()
        {
            await CompeteHost.SignIn();
            var setup = Locator.Get<IRoundSetupService>();
            setup.SelectedGolfCourse = new GolfCourse { CourseId = 77 };
            CompeteHost.Api.Replies["/api/v2/scoring/sideGames/templates"] = "{\"Data\":{\"Items\":[" +
                "{\"SideGameTemplateId\":1,\"Name\":\"Skins\",\"SideGameCategory\":1}," +
                "{\"SideGameTemplateId\":2,\"Name\":\"Stroke\",\"SideGameCategory\":3}," +
                "{\"SideGameTemplateId\":3,\"Name\":\"Nassau\",\"SideGameCategory\":2}],\"Paging\":{}},\"ResultMetadata\":{\"ResponseType\":0}}";
            var view = Screen.Of<ISelectSideGamesViewManager>(out var screen);
            var viewModel = new SelectSideGamesViewModel(view, setup, Locator.Get<IRoundScoringService>(), Locator.Get<ISideGamesService>(), Locator.Get<IDataContainer>());

            viewModel.ViewActivated();

            screen.WaitFor(nameof(ISelectSideGamesViewManager.RefreshSideGameItems));
            Assert.Equal(new[] { "Traditional", "Compete" }, viewModel.SideGameGroups.Select(x => x.Title));
            Assert.Equal("Skins", viewModel.SideGameGroups[0].Items.Single().Name);
            Assert.Contains("golfCourseId=77", CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/templates")).Request.RequestUri.Query);
        }
    }
}
