using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// The tee time confirmation screen, filled by <see cref="ConfirmationScreenUtil"/>.
    /// </summary>
    public interface ITeeTimeConfirmationScreen
    {
        FacilitySummary FacilitySummary { get; set; }
        IList<RateTag> TeeTimeRateTags { get; set; }
        DateTime TeeTimeDateTime { get; set; }
        string TeeTimeRateName { get; set; }
        string CurrencyCode { get; set; }
        bool IsHotDeal { get; set; }
        ReservationConfirmation Confirmation { get; set; }
        FeaturedProductsOrder FeaturedProductsOrderResult { get; set; }
        bool ShowMasterPassAd { get; set; }
        bool ShowVip { get; set; }
        IList<IAmountCharged> Payments { get; set; }
        TeeTimeCheckoutInvoicePaymentBill InvoiceBill { get; set; }
    }
}
