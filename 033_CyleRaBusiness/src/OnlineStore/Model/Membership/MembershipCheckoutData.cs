/*
 * Holds the state of one membership checkout: the membership info it starts from, plus the
 * invoice, order, payment choices and facility summary that the flow fills in later. A stored
 * order marks the purchase as successful.
 */
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Checkout.Service.Model;
using System;

namespace CyleRa.Business.OnlineStore.Model.Membership
{
    public class MembershipCheckoutData
    {
        public int FacilityId => MembershipInfo.FacilityId;
        public ProductInvoice MembershipInvoice { get; set; }
        public FacilitySummary Facility
        {
            get; internal set;
        }

        public MembershipInfoViewModel MembershipInfo { get; }

        public ProductOrder MembershipOrder { get; set; }
        public readonly PaymentData Payment = new PaymentData();

        public MembershipCheckoutData(MembershipInfoViewModel membershipInfo)
        {
            // A null info is rejected here, because FacilityId reads through it on every access.
            MembershipInfo = membershipInfo ?? throw new ArgumentNullException("membershipInfo");
        }

        public bool IsPurchaseSuccessful() => MembershipOrder != null;

        public ProductInvoice GetDisplayInvoice() => MembershipInvoice;

    }
}
