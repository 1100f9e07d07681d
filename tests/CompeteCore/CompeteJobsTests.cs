using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.Login.ViewManagers;
using CyleRa.Compete.Features.Login.ViewModels;
using CyleRa.Compete.Services.Common;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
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
        public async Task SignIn_GoesBackSignedIn()
        {
            CompeteHost.Load();
            CompeteHost.AnswerSignIn();
            var auth = Locator.Get<IAuthenticationService>();
            // The home screen asks first, as the app does before it offers to sign in.
            await auth.IsAuthenticated();
            var view = Screen.Of<ICompeteLoginViewManager>(out var screen);
            var viewModel = new CompeteLoginViewModel(view, auth, Locator.Get<INavigationService>(), Locator.Get<PasswordRecoverySettings>());
            viewModel.Initialize();

            viewModel.SignIn(" " + CompeteHost.Email, "secret");

            screen.WaitFor(nameof(ICompeteLoginViewManager.NavigateBack));
            Assert.True(await auth.IsAuthenticated());
            Assert.Contains("secret", CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/authentication-token")).Body);
        }
    }
}
