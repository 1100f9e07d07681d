using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.ReviewApp;
using Xunit;

namespace Tests.CompeteCore
{
    [Collection("CompeteLocator")]
    public class CompeteCoreTests
    {
        [Fact]
        public void LoaderReachesReadyWithOnlyThePlatformRegistrations()
        {
            var error = CompeteHost.Load();

            Assert.Null(error);
            Assert.True(Locator.Instance.IsReady);
        }

        [Fact]
        public async Task FeedbackGoesToTheBuiltInAddressWhenSettingsNameNoRecipients()
        {
            CompeteHost.Load();
            CompeteHost.Api.Replies["/api/cylera_compete_droid_prod"] = "{\"specificSettings\":{\"EmailTemplateId\":\"t1\"}}";
            CompeteHost.Api.Replies["/notifications/email"] = "{}";

            var sent = await Locator.Get<IReviewAppService>().SendFeedbackEmailAsync("Great app");

            Assert.True(sent);
            var email = CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/notifications/email").Body;
            Assert.Contains("compete-feedback@mail.example", email);
            Assert.Contains("t1", email);
        }
    }
}
