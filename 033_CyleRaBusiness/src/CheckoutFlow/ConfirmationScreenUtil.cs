/*
 * Fills a tee-time confirmation screen from the buyer's reservation confirmation, plus optional
 * guest, alternate and partner confirmations and an optional membership purchase. SetData reads
 * each confirmation's invoice and picks one of two pricing sources, chosen by whether the buyer's
 * total-due summary has a greens-fee item. It then sums green fees, taxes, discounts, totals,
 * payments and due-at-course amounts across all of those invoices. The membership bill comes from
 * a provider resolved through ServiceLocator, or is built from the purchase invoice when the
 * provider returns null. Screen properties are written directly, and the invoice bill is built
 * only when at least one amount is positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Business.CheckoutFlow
{
	/// <summary>
	/// Holds no state; its one static method writes everything it computes straight onto the screen
	/// passed in.
	/// </summary>
	public class ConfirmationScreenUtil
	{
        /// <summary>
        /// Null confirmations are treated as absent parties and add nothing to the sums. The data
        /// argument supplies partner, guest and alternate player counts. facilitySummary must be
        /// non-null whenever the invoice bill is built, because its GolfRange is read without a
        /// null check.
        /// </summary>
        public static void SetData(ITeeTimeConfirmationScreen screen, TeeTimeCheckoutData data, FacilitySummary facilitySummary, IList<RateTag> rateTags, ReservationConfirmation confirmation, ReservationConfirmation guestConfirmation, ReservationConfirmation alternateConfirmation, IEnumerable<ReservationConfirmation> partnersConfirmations, bool showVip = false, PurchaseDetail productDetail = null, FeaturedProductsOrder featuredProductsOrder = null)
        {
            TeeTimeInvoice reservationInvoice = confirmation?.Invoice;
            TeeTimeInvoice guestInvoice = guestConfirmation?.Invoice;
            TeeTimeInvoice alternateInvoice = alternateConfirmation?.Invoice;
            // A null partner list becomes an empty array, so the later Sum calls over
            // partnerInvoices yield 0 instead of throwing.
            TeeTimeInvoice[] partnerInvoices = partnersConfirmations == null ? new TeeTimeInvoice[] { } : partnersConfirmations
                .Select(conf => conf.Invoice).ToArray();

            // Only the buyer invoice decides the currency; the guest, alternate and partner
            // invoices are not consulted.
            string currencyCode = reservationInvoice?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            screen.CurrencyCode = currencyCode;

            // Facility, tee time and rate fields are set only when a buyer invoice exists;
            // otherwise they keep whatever the screen already held.
            if (reservationInvoice != null)
            {
                screen.FacilitySummary = facilitySummary;
                screen.TeeTimeDateTime = reservationInvoice.Time;
                screen.TeeTimeRateTags = rateTags;
                screen.TeeTimeRateName = reservationInvoice.RateName;
            }
            screen.Confirmation = confirmation;
            screen.FeaturedProductsOrderResult = featuredProductsOrder;

            screen.ShowMasterPassAd = CheckoutModuleConfig.ShowMasterPassAd;
            screen.ShowVip = showVip;

            ItemSummaryPrice buyerPrice = reservationInvoice?.TotalDue;
            ItemSummaryPrice guestPrice = guestInvoice?.TotalDue;
            ItemSummaryPrice alternatePrice = alternateInvoice?.TotalDue;
            ItemSummaryPrice[] partnerPrices = partnerInvoices?.Select(i => i.TotalDue).ToArray();

            // summary Golf Fee
            bool noItemSummaryPricing = buyerPrice?.GreensFeeItem == null && reservationInvoice?.Pricing != null;
            // noItemSummaryPricing selects the source used by every later sum. When the buyer's
            // total due has no greens-fee item but the invoice has Pricing, fees come from
            // PreDiscountPricing; otherwise they come from each greens-fee item's Original amount.
            decimal summaryGreenFee = noItemSummaryPricing ? reservationInvoice?.PreDiscountPricing?.GreensFees?.Value ?? 0 : buyerPrice?.GreensFeeItem?.Original ?? 0;
            // Partner members are added here and subtracted again just below, so otherPlayerCount
            // ends up equal to the buyer invoice's own player count.
            int buyerCount = (reservationInvoice?.PlayerCount ?? 0) + data.GolfPartnersMembersCount;


            decimal greenFee = summaryGreenFee;

            int otherPlayerCount = buyerCount - data.GolfPartnersMembersCount;
            // For example, a buyer greens fee of 120 over 3 players gives 40 per player. With no
            // players the whole 120 is kept, which avoids dividing by zero.
            decimal otherGreenFee = otherPlayerCount > 0 ? greenFee / otherPlayerCount : greenFee;

            // guest
            int numGuestPartners = data.GuestPartnersPlayerCount;
            int guestCount = (guestInvoice?.PlayerCount ?? 0) + numGuestPartners;

            // alternate
            int alternateCount = data.AlternateInvoice == null ? data.AlternatePlayerCount : data.AlternatePlayerCount + data.NotEmptyAlternatePartnersPlayerCount;

            // The pricing mode chosen from the buyer invoice is applied to the guest and alternate
            // invoices as well, even if their own shape differs.
            decimal? guestGreensFee = noItemSummaryPricing ? guestInvoice?.PreDiscountPricing?.GreensFees?.Value : guestPrice?.GreensFeeItem?.Original;
            decimal? alternateGreensFee = noItemSummaryPricing ? alternateInvoice?.PreDiscountPricing?.GreensFees?.Value : alternatePrice?.GreensFeeItem?.Original;

            // Partner greens fees are summed over every partner invoice, and a missing fee counts
            // as 0.
            decimal? partnersGreensFee = noItemSummaryPricing ? partnerInvoices.Sum(inv => inv.PreDiscountPricing?.GreensFees?.Value ?? 0) :
                partnerPrices?.Sum(price => price.GreensFeeItem?.Original ?? 0);


            decimal? guestGreenFeesSinglePlayer = data.GuestRate == null ? null : (decimal?)data.GuestRate;
            decimal? alternateGreenFeesSinglePlayer = data.AlternateSinglePlayerPriceAmount;

            // From here on, greenFee is the combined fee for all parties, while otherGreenFee
            // stays the buyer's per-player amount.
            greenFee += guestGreensFee ?? 0;
            greenFee += partnersGreensFee ?? 0;
            greenFee += alternateGreensFee ?? 0;

			// membership/subscription
            MembershipProductDataBill membershipData = null;
            // The debugging call runs before the null check, so it also receives a null
            // productDetail.
            INorsaNexGeneralProvider provider = ServiceLocator.Get<INorsaNexGeneralProvider>();
            provider.DebuggingFunction("Confirmation SetData", productDetail);
            if (productDetail != null)
            {
                var membershipDetail = productDetail?.Invoice; 
				membershipData = provider.GetMembershipProductDataBill(productDetail);
			
				// If the provider returns no bill, one is built from the purchase invoice's
				// Subtotal and AdditionalTax, each defaulting to 0.
				if (membershipData == null)
				{
                    decimal productSubTotal = membershipDetail?.Subtotal ?? 0;
                    decimal productTaxes = membershipDetail?.AdditionalTax ?? 0;
                    
                    //membership
                    string productName = productDetail?.CustomerSubscription?.Product?.ProductName ?? "LanreDor+ Subscription";
                    string productType = "Membership";
                    membershipData = new MembershipProductDataBill(productSubTotal, productTaxes, productName, productType);
                }
            }

            // Taxes - membership already calculated above
			decimal tax = 0;
            // Only item-summary mode adds guest, partner, alternate and membership taxes. Pricing
            // mode uses just the buyer invoice's TaxesAndFees.
            if (!noItemSummaryPricing)
            {
                tax = (buyerPrice?.Summary?.SalesTax ?? 0)
                    + (guestPrice?.Summary?.SalesTax ?? 0)
                    + (partnersConfirmations==null?0:partnersConfirmations.Sum(conf => conf.Invoice?.TotalDue?.Summary?.SalesTax ?? 0))
                    + (alternatePrice?.Summary?.SalesTax ?? 0) 
                    + (membershipData?.ProductTaxes ?? 0);
            }
            else
            {
                tax = reservationInvoice?.Pricing?.TaxesAndFees?.Value ?? 0;
            }

            // discount
            var discount = (reservationInvoice?.DiscountsApplied?? Enumerable.Empty<Discount>())
                .Concat(guestInvoice?.DiscountsApplied ?? Enumerable.Empty<Discount>())
                .Concat(alternateInvoice?.DiscountsApplied ?? Enumerable.Empty<Discount>())
                .Concat(partnerInvoices?.SelectMany(inv => inv.DiscountsApplied) ?? Enumerable.Empty<Discount>())
				.Where(d => d.IsExplicitDiscount());
            // Only discounts passing IsExplicitDiscount are kept and summed, across all of the
            // reservation invoices.
            decimal additionalDiscount = discount.Select(d => d.Amount.Value).Sum();

			// Additional Discount
			ProductInvoice purchaseDetailInvoice = productDetail?.Invoice;
			// Purchase item discounts go into additionalDiscount only; they are never added to the
			// discount sequence that is passed to the bill.
			if (purchaseDetailInvoice != null)
			{
				decimal productDiscountItemTotal = 0;
				foreach (var invProduct in purchaseDetailInvoice.Items)
				{
					foreach (var itemDiscount in invProduct.Discounts)
					{
						productDiscountItemTotal = productDiscountItemTotal + (decimal)itemDiscount.DiscountAmount;
					}
						
				}
				additionalDiscount = additionalDiscount + productDiscountItemTotal;
			}

			// Total
			decimal membershipProductWithTax = (membershipData?.ProductSubTotal ?? 0) + (membershipData?.ProductTaxes ?? 0);
            decimal total;
			if (!noItemSummaryPricing)
			{
			    // The item-summary total includes the membership subtotal plus its tax. The
			    // pricing-mode total below leaves the membership out.
			    total =
			        (buyerPrice?.Summary?.Total ?? 0)
			        + (guestPrice?.Summary?.Total ?? 0)
			        + (partnersConfirmations==null?0:partnersConfirmations.Sum(conf => conf.Invoice?.TotalDue?.Summary?.Total ?? 0))
			        + (alternatePrice?.Summary?.Total ?? 0)
			        + membershipProductWithTax;
			}
			else
			{
			    total = (reservationInvoice?.TotalReservationPrice?.Value ?? 0)
			        + (guestInvoice?.TotalReservationPrice?.Value ?? 0)
			        + (alternateInvoice?.TotalReservationPrice?.Value ?? 0)
			        + partnerInvoices.Sum(inv => inv.TotalReservationPrice?.Value ?? 0);
			}


			// Buyer(s) payments 
			IAmountCharged cardPayment = null;
			decimal giftCardAmountCharged = 0; 
            decimal accountBalanceAmountCharged = 0;
			decimal creditCardAmountCharged = 0;

			// Payments from every confirmation are merged into one array before the charged
			// amounts are tallied.
			PaymentDetail[] buyerAllPayments = confirmation?.PaymentDetails ?? new PaymentDetail[]{ };
			if (guestConfirmation != null){
				buyerAllPayments = buyerAllPayments.Concat(guestConfirmation.PaymentDetails).ToArray();
			}
			if (partnersConfirmations != null){
				buyerAllPayments = buyerAllPayments.Concat(partnersConfirmations.SelectMany(conf => conf.PaymentDetails)).ToArray();
			}
			if (alternateConfirmation != null){
				buyerAllPayments = buyerAllPayments.Concat(alternateConfirmation.PaymentDetails).ToArray();
			}
			// `cardPayment` keeps the last card or MasterPass payment seen. Both kinds add to the card
			// total.
			foreach (var paymentDetail in buyerAllPayments){
				if (paymentDetail.CreditCardPayment != null){
					cardPayment = paymentDetail.CreditCardPayment;
					creditCardAmountCharged += (decimal)cardPayment.AmountCharged;
				}
				if (paymentDetail.GiftCardPayment != null){
					giftCardAmountCharged += (decimal)paymentDetail.GiftCardPayment.AmountCharged;
				}
				if (paymentDetail.AccountBalancePayment != null){
					accountBalanceAmountCharged += (decimal)paymentDetail.AccountBalancePayment.AmountCharged;
				}
				if (paymentDetail.MasterPassPayment != null){
					cardPayment = paymentDetail.MasterPassPayment;
					creditCardAmountCharged += (decimal)cardPayment.AmountCharged;
				}
			}

            // Product/membership payment
            if (productDetail?.PaymentDetails?.Count > 0)
            {
                // Only the first payment detail of the purchase is read.
                CreditCardPaymentDetail creditCardPaymentDetail = productDetail.PaymentDetails[0];
                // The purchase card becomes cardPayment, and the screen's only listed payment,
                // just when no card or MasterPass payment appeared among the reservation payments.
                // Its amount is added to the card total either way.
                if (cardPayment == null)
                {
                    var ccType = creditCardPaymentDetail.CreditCardType;
                    if (ccType.ToLower().Contains("ending"))
                    {
                        // Given "Visa ending 1234", the type becomes "Visa": the substring stops
                        // one character before "ending", which drops the separating space.
                        creditCardPaymentDetail.CreditCardType = ccType.Substring(0, ccType.IndexOf("ending", StringComparison.OrdinalIgnoreCase) -1);
                        var pattern = @"\b(\d{4})\b";
                        // LastFour takes the first standalone four-digit group in the original
                        // type text, such as "1234" in the example above.
                        var lastFour = System.Text.RegularExpressions.Regex.Matches(ccType, pattern);

                        if (lastFour.Count > 0 && lastFour[0].Success)
                        {
                            creditCardPaymentDetail.LastFour = lastFour[0].Groups[1].Value;
                        }                    
                    }
                    
                    cardPayment = creditCardPaymentDetail;
                    screen.Payments = new List<IAmountCharged>() { cardPayment };
                }

                creditCardAmountCharged += (decimal)creditCardPaymentDetail.AmountCharged;
            }
			
			// DueAtCourse, total includes playing partners
            decimal dueAtCourseAmount;
            // The due-at-course amount follows the same two-source split as total, with each
            // missing value counted as 0.
            if (!noItemSummaryPricing)
            {
                dueAtCourseAmount =
                    (reservationInvoice?.DueAtCourse?.Summary?.Total ?? 0)
                    + (guestInvoice?.DueAtCourse?.Summary?.Total ?? 0)
                    + (alternateInvoice?.DueAtCourse?.Summary?.Total ?? 0)
                    + partnerInvoices.Sum(inv => inv.DueAtCourse?.Summary?.Total ?? 0);
            }
            else
            {
                dueAtCourseAmount =
                    (reservationInvoice?.Pricing?.DueAtCourse?.Value ?? 0)
                    + (guestInvoice?.Pricing?.DueAtCourse?.Value ?? 0)
                    + (alternateInvoice?.Pricing?.DueAtCourse?.Value ?? 0)
                    + partnerInvoices.Sum(inv => inv.Pricing?.DueAtCourse?.Value ?? 0);
            }

            // Donations are read only from the buyer's confirmation.
            decimal donationAmount = confirmation?.Donations?.Sum(x => x.DonationAmount) ?? 0;

            // The true fees are merged from all four kinds of total-due price summaries.
            IList<ItemPrice> fees = CheckoutScreenUtil.MergeTrueFees(buyerPrice, guestPrice, alternatePrice, partnerPrices);

			// invoice
			if (greenFee > 0 || otherGreenFee > 0 || membershipData != null || (buyerPrice?.TrueFees?.Count ?? 0) > 0 || tax > 0
				|| (discount?.Count() ?? 0) > 0 || additionalDiscount > 0 || total > 0
				|| accountBalanceAmountCharged > 0 || giftCardAmountCharged > 0 || creditCardAmountCharged > 0 || dueAtCourseAmount > 0 || donationAmount > 0)
			{
				// The combined player count is the buyer count plus the guest count; alternates
				// are passed separately. The charge date prefers the invoice's estimate and falls
				// back to the confirmation's.
				screen.InvoiceBill = new CourseAppCheckoutInvoicePaymentBill(
	                otherGreenFee,
	                guestGreenFeesSinglePlayer,
	                alternateGreenFeesSinglePlayer,
	                buyerCount + guestCount,
	                buyerCount,
	                guestCount,
	                alternateCount,
	                confirmation?.GroupSize,
	                confirmation?.Invoice?.GroupSizeLimit ?? 0,
	                facilitySummary.GolfRange,
	                greenFee,
                    membershipData,
	                fees,
	                tax,
	                discount,
	                additionalDiscount,
	                total,
	                accountBalanceAmountCharged,
	                giftCardAmountCharged,
	                dueAtCourseAmount,
	                creditCardAmountCharged,
	                false,
	                donationAmount,
	                reservationInvoice?.Time,
	                reservationInvoice?.EstimatedChargeDate ?? confirmation?.EstimatedChargeDate,
	                true,
	                confirmation?.ArePaymentsScheduled ?? false
	            );
			}
        }
    }
}
