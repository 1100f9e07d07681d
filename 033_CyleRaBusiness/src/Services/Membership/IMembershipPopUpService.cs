/*
 * Declares the VIP pop-up service, which holds its presenter in a settable property and raises
 * VipPopUpActionSelected with the chosen MembershipPopUpAction.
 */
using System;

namespace CyleRa.Business.Services.Membership
{
    public interface IMembershipPopUpService
    {
        IMembershipPopUpPresenter Presenter { get; set; }

        event EventHandler<MembershipPopUpAction> VipPopUpActionSelected;

        void PresentVipPopUpIfNeeded();

        void PresentVipPopUp();

        void ResetVipPopUpPresentation();

        void OnVipPopUpAction(MembershipPopUpAction action, Business.Membership.MembershipInfo membershipInfo);

        void ReportPopUpPresentation(Business.Membership.MembershipInfo membershipInfo);
    }

    public enum MembershipPopUpAction
    {
        Cancel,
        RemindLater,
        /// <summary>
        /// Has the value 2, which PurchaseVip shares, so a switch can list only one of the two
        /// names and ToString on 2 may return either one.
        /// </summary>
        PrimaryAction,
        // The name the checkout screen uses for PrimaryAction.
        PurchaseVip = PrimaryAction
    }
}
