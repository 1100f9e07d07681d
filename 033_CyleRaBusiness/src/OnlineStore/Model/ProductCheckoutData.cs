/*
 * Holds the state of one product checkout, started from either membership info or gift certificate
 * info, with the other left null. The flow fills in invoice, order, facility and payment over
 * time. A non-null order means the purchase succeeded, and the invoice to display is the stored
 * one.
 */
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Details;
using CyleRa.Checkout.Service.Model;
using System;
using CyleRa.Checkout.Service;

namespace CyleRa.Business.OnlineStore.Model
{
    public class ProductCheckoutData
    {
        public int FacilityId { get; internal set; }
        public ProductInvoice ProductInvoice { get; set; }
        public FacilitySummary Facility
        {
            get; internal set;
        }
        public ProductOrder ProductOrder { get; set; }
        public readonly PaymentData Payment = new PaymentData();

        /// <summary>
        /// Only the info matching the constructor used is set, so reading MembershipInfo after a
        /// gift certificate start gives null.
        /// </summary>
        public MembershipInfoViewModel MembershipInfo { get; }
        public GiftCertificateInfoViewModel GiftCertificateInfo { get; }

        public ProductCheckoutData(MembershipInfoViewModel membershipInfo)
        {
            MembershipInfo = membershipInfo ?? throw new ArgumentNullException("membershipInfo");
            // FacilityId is copied once here, so later changes to the info's facility id are not
            // reflected.
            FacilityId = membershipInfo.FacilityId;
        }

        public ProductCheckoutData(GiftCertificateInfoViewModel giftCertificateInfo)
        {
            GiftCertificateInfo = giftCertificateInfo ?? throw new ArgumentNullException("giftCertificateInfo");
            FacilityId = giftCertificateInfo.FacilityId;
        }

        public bool IsPurchaseSuccessful() => ProductOrder != null;

        public ProductInvoice GetDisplayInvoice() => ProductInvoice;

    }
}
