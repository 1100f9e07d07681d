/*
 * Shows the VIP membership pop-up for a product offer through a settable presenter, can reset its
 * presentation, and raises an event for chosen actions.
 */
using System;
using CyleRa.Business.Membership.Service;

namespace CyleRa.Checkout.VIP
{
    public interface IMembershipPopUpService
    {
        IMembershipPopUpPresenter Presenter { get; set; }
        event EventHandler<MembershipPopupEventArgs> VipPopUpActionSelected;
        void PresentVipPopUpIfNeeded(CustomerProductOffer offer);
        void PresentVipPopUp(CustomerProductOffer offer);
        void ResetVipPopUpPresentation();
        void OnVipPopUpAction(MembershipPopUpAction action);
    }
}
