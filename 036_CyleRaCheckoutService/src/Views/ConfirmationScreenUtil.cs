/*
 * Fills the tee-time confirmation screen from a reservation confirmation and, when one is given, a
 * membership product purchase made in the same checkout. It picks one of two price sources for the
 * reservation and merges the product's subtotal, taxes, discounts and card payment into the
 * reservation figures. It totals payments by kind and builds the invoice bill only when at least
 * one figure is non-zero. Screen fields that depend on the invoice are left untouched when the
 * confirmation has no invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Checkout.Service.Views
{
    public static class ConfirmationScreenUtil
    {
 
        public static void SetData(ITeeTimeConfirmationScreen screen, FacilitySummary facilitySummary,
            IList<RateTag> rateTags, ReservationConfirmation confirmation, bool showVip = false, PurchaseDetail productDetail = null)
        {

            TeeTimeInvoice invoice = confirmation?.Invoice;

            string currencyCode =
                invoice?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            screen.CurrencyCode = currencyCode;
            
            if (invoice != null)
            {
                screen.FacilitySummary = facilitySummary;
                screen.TeeTimeDateTime = invoice.Time;
                screen.TeeTimeRateTags = rateTags;
                screen.TeeTimeRateName = invoice.RateName;
                screen.IsHotDeal = invoice.IsHotDeal;
            }

            screen.Confirmation = confirmation;
            screen.ShowMasterPassAd = CheckoutModuleConfig.ShowMasterPassAd;
            screen.ShowVip = showVip;

            var summaryPrice = invoice?.TotalDue;
            
            // Pricing-only results have no greens fee item in TotalDue but do have Pricing. They
            // take greens fees, taxes, totals and the due amount from Pricing and
            // PreDiscountPricing, and product amounts are not added to their taxes or total.
            // Otherwise the values come from the TotalDue and DueAtCourse summaries.
            bool isPricingOnlyBasedResult =
                summaryPrice?.GreensFeeItem == null && invoice?.Pricing != null;
            
            int numberOfGolfers = invoice?.PlayerCount ?? 0;
            decimal greensFeesSubtotal =
                isPricingOnlyBasedResult ? 
                    invoice?.PreDiscountPricing?.GreensFees?.Value ?? 0 :
                    summaryPrice?.GreensFeeItem?.Original ?? 0;
            
            // Example: a subtotal of 120 for 4 golfers gives 30 each; with no player count, the
            // whole subtotal is shown as the per-golfer price.
            decimal greensFeesPerGolfer = numberOfGolfers > 0
                ? greensFeesSubtotal / numberOfGolfers
                : greensFeesSubtotal;

            MembershipProductDataBill productDataBill = null;
            // The general provider is resolved through the service locator and receives the
            // product detail for debugging, even when that detail is null.
            INorsaNexGeneralProvider generalProvider = ServiceLocator.Get<INorsaNexGeneralProvider>();
            generalProvider.DebuggingFunction($"Confirmation SetData", productDetail);
            if (productDetail != null)
            {
                ProductInvoice productInvoice = productDetail?.Invoice;
                
                // The provider's bill is used when it returns one. Otherwise a bill is built from
                // the product invoice's subtotal and additional tax, with a fallback name and the
                // Membership category; each missing value counts as 0.
                productDataBill = generalProvider.GetMembershipProductDataBill(productDetail);
                if(productDataBill == null){
                    decimal productSubTotal = productInvoice?.Subtotal ?? 0;
                    decimal productTaxes = productInvoice?.AdditionalTax ?? 0;
                    string productName = productDetail?.CustomerSubscription?.Product?.ProductName ?? "LanreDor+ Subscription";
                    string productCategory = "Membership";
               
                    productDataBill = new MembershipProductDataBill(productSubTotal, productTaxes, productName, productCategory);
                }
            }
            
            decimal taxesAndFees = 
                isPricingOnlyBasedResult ? 
                    invoice?.Pricing?.TaxesAndFees?.Value  ?? 0 : 
                    (summaryPrice?.Summary?.SalesTax  ?? 0) + (productDataBill?.ProductTaxes ?? 0);
            
            // Only explicit discounts count. The query is deferred, so Sum, Count and the bill
            // constructor each run it over DiscountsApplied again.
            var discounts = (invoice?.DiscountsApplied ?? Enumerable.Empty<Discount>())
                .Where(d => d.IsExplicitDiscount());
            decimal discountedAmount = 
                discounts.Sum(d => d.Amount.Value);


            var productInvoice1 = productDetail?.Invoice;
            // Product item discounts are added to the reservation's explicit discounts: 5 from the
            // reservation plus item discounts of 2 and 3 gives 10.
            if (productInvoice1 != null)
            {
                decimal discountAgg = 0;
                foreach (ProductInvoiceItem pii in productInvoice1.Items)
                {
                    foreach (DiscountItem di  in pii.Discounts)
                    {
                        discountAgg += (decimal)di.DiscountAmount;
                    }
                }

                discountedAmount += discountAgg;
                
            }

            decimal productSubtotalsAndTaxes = 
                (productDataBill?.ProductSubTotal ?? 0) +
                (productDataBill?.ProductTaxes ?? 0 );
            
            // Example outside the pricing-only case: a summary total of 100, a product subtotal of
            // 20 and a product tax of 2 give 122.
            decimal reservationTotal = 
                isPricingOnlyBasedResult ? 
                    invoice?.TotalReservationPrice?.Value ?? 0 :
                (summaryPrice?.Summary?.Total ?? 0) + productSubtotalsAndTaxes;

            
            IAmountCharged paymentMethod = null;
            decimal amountPaidAtReservation = 0;
            decimal amountUsedAccountBalance = 0;
            decimal amountUsedGiftCardBalance = 0;
            
            // A detail may carry several payment kinds, and each one present is counted. Card and
            // MasterPass charges both go to the amount paid and set the displayed method, so the
            // last such detail wins. Gift card and account balance charges are summed separately.
            foreach (PaymentDetail paymentDetail in confirmation?.PaymentDetails ?? new PaymentDetail[0])
            {
                if (paymentDetail.CreditCardPayment != null)
                {
                    paymentMethod = paymentDetail.CreditCardPayment;
                    amountPaidAtReservation += (decimal)paymentMethod.AmountCharged;
                }
                

                if (paymentDetail.GiftCardPayment != null)
                {
                    amountUsedGiftCardBalance += (decimal)paymentDetail.GiftCardPayment.AmountCharged;
                }
                
                if (paymentDetail.AccountBalancePayment != null)
                {
                    amountUsedAccountBalance += (decimal)paymentDetail.AccountBalancePayment.AmountCharged;
                }
                
                if (paymentDetail.MasterPassPayment != null)
                {
                    paymentMethod = paymentDetail.MasterPassPayment;
                    amountPaidAtReservation += (decimal)paymentMethod.AmountCharged;
                }
            }

            // The first product payment's charge is always added to the amount paid. It becomes
            // the displayed method, and the screen's only payment, only when the reservation had
            // no card or MasterPass payment.
            if (productDetail?.PaymentDetails?.Count > 0)
            {
                CreditCardPaymentDetail creditCardPaymentDetail = productDetail.PaymentDetails?[0];

                if (paymentMethod == null)
                {
                    string creditCardType = creditCardPaymentDetail.CreditCardType;
                    // A type such as "Visa ending in 1234" is cut to "Visa", with the - 1 dropping
                    // the space before "ending". The first standalone four-digit group in the
                    // original text becomes LastFour. The payment detail object is changed in
                    // place.
                    if (creditCardType.ToLower().Contains("ending"))
                    {
                        creditCardPaymentDetail.CreditCardType = creditCardType.Substring(0, creditCardType.IndexOf("ending", StringComparison.OrdinalIgnoreCase) - 1);
                        
                        string pattern = @"\b(\d{4})\b";
                        MatchCollection matches = Regex.Matches(creditCardType, pattern);
                    
                        if (matches.Count > 0 && matches[0].Success)
                        {
                            creditCardPaymentDetail.LastFour = matches[0].Groups[1].Value;
                        }
                    }
                    
                    paymentMethod = creditCardPaymentDetail;
                    screen.Payments = new List<IAmountCharged>(){paymentMethod};
                }
                
                amountPaidAtReservation += (decimal)creditCardPaymentDetail.AmountCharged;
            }
            
            // Taken from the due-at-course amounts of whichever price source was chosen.
            decimal dueOnlineAmount = 
                isPricingOnlyBasedResult ?
                    invoice?.Pricing?.DueAtCourse?.Value ?? 0 :
                    invoice?.DueAtCourse?.Summary?.Total ?? 0;

            // A missing donation list counts as 0.
            decimal charityDonations = confirmation?.Donations?.Sum(x => x.DonationAmount) ?? 0;

            // Don't Show Invoice view if there are no Fees, FlatFees or Discounts.
            if ((decimal.Zero < greensFeesPerGolfer ||
                 decimal.Zero < greensFeesSubtotal ||
                 productDataBill != null ||
                 0 < (summaryPrice?.TrueFees?.Count ?? 0) ||
                 decimal.Zero < taxesAndFees ||
                 0 < (discounts?.Count() ?? 0) ||
                 decimal.Zero < discountedAmount ||
                 decimal.Zero < reservationTotal ||
                 decimal.Zero < amountUsedAccountBalance ||
                 decimal.Zero < amountUsedGiftCardBalance ||
                 decimal.Zero < dueOnlineAmount ||
                 decimal.Zero < amountPaidAtReservation ||
                 decimal.Zero < charityDonations))
            {
                // GroupSizeLimit defaults to 0, and the estimated charge date prefers the
                // invoice's over the confirmation's. When no condition above holds, InvoiceBill is
                // not set at all.
                screen.InvoiceBill = new TeeTimeCheckoutInvoicePaymentBill(
                    greensFeesPerGolfer,
                    numberOfGolfers,
                    confirmation?.GroupSize,
                    confirmation?.Invoice?.GroupSizeLimit ?? 0,
                    facilitySummary.GolfRange,
                    greensFeesSubtotal,
                    productDataBill,
                    summaryPrice?.TrueFees ?? new List<ItemPrice>(),
                    taxesAndFees,
                    discounts,
                    discountedAmount,
                    reservationTotal,
                    amountUsedAccountBalance,
                    amountUsedGiftCardBalance,
                    dueOnlineAmount,
                    amountPaidAtReservation,
                    false,
                    charityDonations,
                    invoice?.Time,
                    invoice?.EstimatedChargeDate ?? confirmation?.EstimatedChargeDate,
                    true,
                    confirmation?.ArePaymentsScheduled ?? false);
            }
        }
    }
}
