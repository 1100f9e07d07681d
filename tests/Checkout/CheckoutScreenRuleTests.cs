using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP.Droid;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// The rule the card verification step (SCA) of a tee-time purchase rests on: the staged
    /// reservation id is taken only from a page back at the return host.
    /// </summary>
    public class CheckoutScreenRuleTests
    {
        [Fact]
        public void VerificationPageBackAtTheReturnHostHandsOnTheStagedReservationId()
        {
            var host = TeeTimeCheckoutFlowResource.SCAReturnUrl;
            var key = TeeTimeCheckoutFlowResource.SCAStageIdKey;

            Assert.Equal("st 42", VipWebViewFragment.GetStageId($"https://www.{host}/done?a=1&{key}=st%2042"));
            Assert.Null(VipWebViewFragment.GetStageId($"https://bank.example/3ds?{key}=st42"));
            Assert.Null(VipWebViewFragment.GetStageId($"https://{host}/done?a=1"));
        }
    }
}
