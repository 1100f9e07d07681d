using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// The tee time checkout screen, filled by <see cref="CheckoutScreenUtil"/>.
    /// </summary>
    public interface ITeeTimeCheckoutScreen
    {
        FacilitySummary FacilitySummary { get; set; }
        IList<RateTag> TeeTimeRateTags { get; set; }
        DateTime TeeTimeDateTime { get; set; }
        string TeeTimeRateName { get; set; }
        string CurrencyCode { get; set; }
        VipProductType ProductType { get; set; }
        VipProduct Product { get; set; }
        decimal? ProductPrice { get; set; }
        bool IsCharityAutoApplied { get; set; }
        bool IsCharityVisible { get; set; }
        bool IsPurchaseVipVisible { get; set; }
        bool IsVoxVisible { get; set; }
        EstimatedSavings EstimatedSavings { get; set; }
        PaymentOptionBase SelectedPaymentOption { get; set; }
        IList<string> PromoCodes { get; set; }
        TeeTimeCheckoutInvoicePaymentBill InvoiceBill { get; set; }
        Action<int, bool> UpdateCharityOptInAction { get; set; }

        void SetCharities(List<Charity> charities, List<CharitableDonation> donations, string currencyCode);
    }
}
