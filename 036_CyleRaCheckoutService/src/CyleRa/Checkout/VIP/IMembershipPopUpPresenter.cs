/*
 * Callbacks to show the VIP membership pop-up from a URL or report its error.
 */
using System;

namespace CyleRa.Checkout.VIP
{
    public interface IMembershipPopUpPresenter
    {
        void PresentVipPopUp(string url);
        void PresentVipPopUpUrl(string url);
        void OnVipPopUpError(Exception error);
    }
}
