using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Cylera.Mobile.Force.Upgrade.Model;
using Cylera.Mobile.Force.Upgrade.Provider;
using Xunit;

namespace Tests.CourseAppAccount
{
    /// <summary>
    /// The course app's version check: a newer version offers the optional update with its own text.
    /// </summary>
    [Collection("CompeteLocator")]
    public class UpdatePromptTests
    {
        sealed class Versions : IAppVersionApiProvider
        {
            public Task<AppVersion> GetAppVersionConfiguration() => Task.FromResult(new AppVersion
            {
                CurrentVersion = "1.1.0", MinRequiredVersion = "1.0.0", VersionUpgradeHoursDelay = 24,
                UpgradeMessageTitle = "A new version is available", UpgradeMessage = "Update for the latest features.",
                ForcedUpgradeMessage = "This version is no longer supported.", ForcedUpgradeAcceptButtonTitle = "Update"
            });
        }

        [Fact]
        public async Task ANewerVersionOffersTheOptionalUpdateWithItsOwnText()
        {
            await BlobCache.InMemory.InvalidateObject<AppVersion>("AppVersionConfigKey");
            await BlobCache.LocalMachine.InvalidateObject<string>("IgnoreVersionKey");

            var offer = Assert.IsType<UpgradeMessage>(await new AppVersionUpgradeService(new Versions()).CheckForVersionUpgradeAsync("1.0.0"));

            Assert.Equal("A new version is available", offer.Title);
            Assert.Equal("Update for the latest features.", offer.Description);
        }
    }
}
