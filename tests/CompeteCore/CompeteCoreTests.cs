using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.Login.ViewManagers;
using CyleRa.Compete.Features.Login.ViewModels;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Services.ReviewApp;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Xunit;

namespace Tests.CompeteCore
{
    [Collection("CompeteLocator")]
    public class CompeteCoreTests
    {
        [Fact]
        public async Task SignInAfterSignOut_FetchesTheProfileWithTheCustomerToken()
        {
            await CompeteHost.SignIn();
            var auth = Locator.Get<IAuthenticationService>();
            await auth.InvalidateAuthenticationAsync();

            await auth.AuthenticateUserAsync(CompeteHost.Email, "secret", null);

            Assert.True(await auth.IsAuthenticated());
            var profile = CompeteHost.Api.Sent.Last(x => x.Request.Method == HttpMethod.Get && System.Uri.UnescapeDataString(x.Request.RequestUri.AbsolutePath).EndsWith("/customers/" + CompeteHost.Email)).Request;
            Assert.True(profile.Headers.Contains("CustomerToken"));
        }

        [Fact]
        public void SignInWithNoUserName_EndsTheBusyState()
        {
            CompeteHost.Load();
            var viewModel = new CompeteLoginViewModel(Screen.Of<ICompeteLoginViewManager>(out var screen), Locator.Get<IAuthenticationService>(),
                Locator.Get<INavigationService>(), Locator.Get<PasswordRecoverySettings>());

            viewModel.SignIn(null, "secret");

            // The busy changes reach the screen on the UI thread, in either order.
            var busy = new[] { screen.WaitFor(nameof(ICompeteLoginViewManager.IsBusy))[0], screen.WaitFor(nameof(ICompeteLoginViewManager.IsBusy))[0] };
            Assert.Contains(false, busy);
        }

        [Fact]
        public async Task FirstSignInOfAFreshStart_SignsInWithoutAnEarlierAsk()
        {
            await CompeteHost.SignIn();
            var started = Locator.Get<IAuthenticationService>();
            await started.InvalidateAuthenticationAsync();
            var fresh = new CyleRa.Compete.CoursePlay.ScoringAuthenticationService(
                Locator.Get<Cylera.Mobile.Services.Authentication.Providers.IAuthenticationCacheProvider>(), Locator.Get<Cylera.Mobile.Services.Authentication.Providers.IAuthenticationApiProvider>());
            Locator.RegisterInstance<IAuthenticationService>(fresh);
            try
            {
                await fresh.AuthenticateUserAsync(CompeteHost.Email, "secret", null);

                Assert.True(await fresh.IsAuthenticated());
            }
            finally
            {
                Locator.RegisterInstance(started);
            }
        }

        [Fact]
        public void SaveRecording_AFailedSaveIsShownToTheUser()
        {
            CompeteHost.Load();
            CompeteHost.Alerts.Clear();
            var device = Screen.Of<CyleRa.Compete.Device.Data.Interfaces.IDeviceDataService>(out var deviceScreen);
            deviceScreen.Answers["get_Data"] = new List<CyleRa.Compete.Device.Data.Models.DeviceData> { new CyleRa.Compete.Device.Data.Models.DeviceData() };
            var records = Screen.Of<CyleRa.Compete.DataRecording.Interfaces.IDataRecordsService>(out var recordsScreen);
            recordsScreen.Answers["CreateDataRecord"] = Task.FromException<CyleRa.Compete.DataRecording.Models.DataRecord>(new System.IO.IOException("The recording could not be stored."));
            var movement = PlatformFake.Of<CyleRa.Compete.Device.Services.Interfaces.IDeviceMovementManager>();
            var viewModel = new CyleRa.Compete.DataRecording.ViewModels.DataRecordingViewModel(Screen.Of<CyleRa.Compete.DataRecording.ViewModels.IDataRecordingViewManager>(out _),
                device, records, movement, new CyleRa.Compete.DataProcessing.Detectors.DeviceDoubleTapDetector(movement));

            viewModel.SaveRecording("Drive", default, default, default);

            Assert.Equal("The recording could not be stored.", ((CyleRa.Compete.Alerts.Models.Alert)CompeteHost.Alerts.WaitFor("PresentAlertAsync")[0]).Message);
        }

        [Fact]
        public async Task FeedbackGoesToTheBuiltInAddressWhenSettingsNameNoRecipients()
        {
            CompeteHost.Load();
            CompeteHost.Api.Replies["/api/cylera_compete_droid_prod"] = "{\"specificSettings\":{\"EmailTemplateId\":\"t1\"}}";
            CompeteHost.Api.Replies["/notifications/email"] = "{}";

            var sent = await Locator.Get<IReviewAppService>().SendFeedbackEmailAsync("Great app");
            // The partial settings must not reach a later start's competition defaults.
            CompeteHost.Api.Replies.Remove("/api/cylera_compete_droid_prod");

            Assert.True(sent);
            var email = CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath == "/notifications/email").Body;
            Assert.Contains("compete-feedback@mail.example", email);
            Assert.Contains("t1", email);
        }
    }
}
