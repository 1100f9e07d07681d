using CyleRa.Checkout.VIP;

namespace CyleRa.Business.Services.Membership
{
    /// <summary>
    /// The membership pop-up presenter with the developer screen's reset of when it last showed.
    /// </summary>
    public class DevMembershipPopUpPresenterService : MembershipPopUpPresenterService
    {
        public void ClearPresentedDate() => ResetVipPopUpPresentation();
    }
}
