using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Util;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using Moq;
using Tests.CourseAppAccount;
using Xunit;

namespace Tests.CourseAppVip
{
    /// <summary>
    /// A tee-time checkout offers the membership to a golfer who is no member, from a country it is offered in.
    /// </summary>
    [Collection("CompeteLocator")]
    public class VipEligibilityTests
    {
        [Fact]
        public void TheCheckoutOffersTheMembershipToANonMemberFromTheUnitedStatesAndNotFromAnotherCountry()
        {
            var appAccount = (IAccountManager)null;
            try
            {
                AccountScreensTests.StartToTheMainScreen();
                appAccount = Locator.Get<IAccountManager>();
                Assert.True(EligibleAfterCheckoutStarts("US"));
                Assert.False(EligibleAfterCheckoutStarts("KP"));
            }
            finally
            {
                ActivityThread.Stop();
                if (appAccount != null)
                    Locator.RegisterInstance(appAccount);
            }
        }

        static bool EligibleAfterCheckoutStarts(string country)
        {
            var account = new Mock<IAccountManager>();
            var known = new TaskCompletionSource<bool>();
            account.Setup(a => a.QueryUpdatedAccountAsync()).Returns(Task.CompletedTask);
            account.Setup(a => a.AddressCountryCode).Returns(country).Callback(() => known.TrySetResult(true));
            Locator.RegisterInstance(account.Object);
            TeeTimeCheckoutFlowUtil.ResetCheckoutState(1001, 1);
            Assert.True(known.Task.Wait(TimeSpan.FromSeconds(10)));
            Thread.Sleep(100);
            return Locator.Get<TeeTimeCheckoutManager>().CheckoutData.VipProduct.IsEligibleUser;
        }
    }
}
