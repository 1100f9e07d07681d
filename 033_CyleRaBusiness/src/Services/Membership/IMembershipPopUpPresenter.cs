/*
 * Declares the view side that shows a VIP pop-up for a product type or reports its error.
 */
using CyleRa.Checkout.VIP;

namespace CyleRa.Business.Services.Membership
{
    public interface IMembershipPopUpPresenter
    {
        void PresentVipPopUp(VipProductType productType);

        void OnVipPopUpError(System.Exception error);
    }
}
