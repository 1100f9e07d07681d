using System.Threading;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;
using Tests.Auth;
using Tests.SharedServices;
using Xunit;

namespace Tests.CourseAppAccount
{
    /// <summary>
    /// The account form's personal step is checked on the device alone: it shows the address step
    /// without turning the screen busy (a busy overlay asked on and off at once stayed over it).
    /// </summary>
    public class AccountFormBusyTests
    {
        class BusyScreen : SignUpScreen, IAccountCreationViewManager
        {
            public int BusyCalls;

            public new void IsBusy(bool busy) => Interlocked.Increment(ref BusyCalls);
        }

        [Fact]
        public void ThePersonalStepShowsTheAddressFormWithoutTurningTheScreenBusy()
        {
            var screen = new BusyScreen();
            var service = new AccountValidationApiErrorService(AuthenticationTests.CreateService(new ApiStub()));
            var viewModel = new AccountCreationViewModel(screen, service, new CustomerOptInSettings());

            viewModel.ValidatePersonalInfo("Ann", "Lee", "", true);

            Assert.Equal("ShowLocationInfoForm", screen.Next());
            Assert.Equal(0, screen.BusyCalls);
        }
    }
}
