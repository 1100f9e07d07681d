/*
 * Copies tee-time checkout data onto a checkout screen: rate and facility details, charity options
 * and donations, the selected payment option, promo codes and the invoice bill. The charity step
 * can change the shared data before the bill is built. It may replace or filter data.Donations,
 * remove round-up from a charity's support types and mark auto-apply on both screen and data. The
 * bill is built one of two ways. One copies invoice totals directly; the other runs
 * DueOnlineCalculator, adds any VIP or membership product and writes the adjusted due-online
 * amount back to the data. CalculateMax must run before CalculateApplied, which reads the maxima
 * and flags it stores.
 */
using Cylera.Mobile.Services.IoC;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Model.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Checkout.Service.Common;

namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// Helper to update checkout screen state from checkout data.
    /// </summary>
    public static class CheckoutScreenUtil
    {
        /// <summary>
        /// Fills every screen field from data and may also change data.Donations,
        /// data.IsCharityAutoApplied, payment's apply flags and data.AdjustedDueOnline. When
        /// skipPriceCalculations is true, the bill copies invoice totals with no credit, gift card,
        /// product or discount handling. showPromoCodes set to false leaves the screen's promo
        /// codes untouched.
        /// </summary>
        public static void SetData(ITeeTimeCheckoutScreen screen, TeeTimeCheckoutData data, bool skipPriceCalculations, Wallet wallet, GuestWallet guestWallet = null, List<string> invoicePromoCodesQuery = null, bool showPromoCodes = true)
        {
            // The bill is shown for split payment, or always when the resource flag asks for the
            // scheduled-payment text.
            var isBillVisible = data.IsSplitPaymentOn || TeeTimeCheckoutFlowResource.ShowScheduledPaymentTextAlways;
            screen.FacilitySummary = data.Facility;
            screen.TeeTimeRateTags = data.DisplayRateTags;
            var invoice = data.GetDisplayInvoice();
            screen.ProductType = data.VipProduct.ProductType;
            screen.Product = data.VipProduct.Product;
            screen.ProductPrice = data.VipProduct.ProductPrice;
            // A null charity list becomes an empty one, so the loops and counts below need no null
            // checks.
            List<Charity> charities = invoice.Charities ?? new List<Charity>();
            var isCharitiesFirstTimeLoaded = false;
            // Auto-apply is only considered while no donation exists yet.
            // isCharitiesFirstTimeLoaded is true only on the call where charities first appear and
            // the screen has not yet been marked.
            if (!(data?.Donations?.Count > 0))
            {
                if (!screen.IsCharityAutoApplied && charities.Count > 0)
                {
                    screen.IsCharityAutoApplied = true;
                    isCharitiesFirstTimeLoaded = true;
                    data.IsCharityAutoApplied = true;
                }
            }

            // The callback captures this call's charities list, so an opt-in toggle changes
            // AutoOptIn on those same charity objects.
            screen.UpdateCharityOptInAction = (charityId, removed) =>
            {
                var charity = charities?.FirstOrDefault(x => x.Id == charityId);
                if (charity != null)
                {
                    charity.AutoOptIn = !removed;
                }
            };
            var roundType = CharitySupportType.RoundUp;
           
            // For each charity, round-up counts only if the charity supports it and the round-up
            // amount is above zero. For example, a due-online total of 25.00 gives a round-up of
            // 0, so round-up is not offered.
            foreach (var charity in charities)
            {
                var stateRoundUpSupported = charity.CharitySupportTypes?.Any(x => x == roundType) == true;
                var stateRoundUpFinal =  stateRoundUpSupported && CheckoutScreenUtil.GetRoundUpAmount(invoice) > decimal.Zero;

                // On first load, an auto-opted-in charity with a usable round-up replaces the
                // whole donation list with a single round-up donation. If several charities
                // qualify, the last one in the list wins. DonationAmount -1 marks an amount that
                // is taken from the round-up when the charity total is summed below.
                if (charity.AutoOptIn && stateRoundUpFinal && isCharitiesFirstTimeLoaded)
                {
                    data.Donations = new List<CharitableDonation>
                    {
                        new CharitableDonation
                        {
                            CharityId = charity.Id,
                            CharityName = charity.Name,
                            EmployerIdentificationNumber = charity.EmployerIdentificationNumber,
                            DonationAmount = -1,
                            SelectedCharitySupportType = (int?)roundType,
                        },
                    };
                }

                // Round-up is removed from the support types of a charity that supports it while
                // the round-up amount is zero, so it cannot be chosen.
                if (stateRoundUpSupported && !stateRoundUpFinal)
                {
                    charity.CharitySupportTypes = charity.CharitySupportTypes?.Where(x => !(x == roundType));
                }
            }

            // Drops donations that selected round-up while the round-up amount is zero, matching
            // the support types trimmed above. A null donation list stays null.
            data.Donations = data?.Donations?
                .Where(x =>
                    {
                        var roundUpSupported = x.SelectedCharitySupportType == (int?)roundType;
                        var roundUpFinal = roundUpSupported && CheckoutScreenUtil.GetRoundUpAmount(invoice) > decimal.Zero;
                        var hideCharity = roundUpSupported && !roundUpFinal;
                        return !hideCharity;
                    })?.ToList();

            screen.SetCharities(charities, data.Donations, invoice.CurrencyCode);
            // The charity section is shown whenever at least one charity exists, even when no
            // donation has been made.
            var charityVisible = charities.Count > 0;
            screen.IsCharityVisible = charityVisible;
            var charityAmount = 0.0m;
            if (charityVisible && data.Donations?.Count > 0)
            {
                if (isCharitiesFirstTimeLoaded)
                {
                    // Notifies the checkout manager only on the call that auto-applied charities.
                    OnCharitiesFirstTimeLoaded();
                }

                foreach (var it in data.Donations)
                {
                    // Each donation with the -1 round-up marker gets support type 2 before the
                    // total is summed.
                    if (it.DonationAmount == -1)
                    {
                        it.SelectedCharitySupportType = 2;
                    }
                }

                // Positive amounts count as given, -1 counts as the current round-up, and anything
                // else adds nothing. Example: a donation of 5 plus a round-up donation on a total
                // of 23.40 gives 5 + 0.60 = 5.60.
                charityAmount = data.Donations.Sum(x =>
                {
                    if (x.DonationAmount > 0)
                    {
                        return x.DonationAmount;
                    }

                    if (x.DonationAmount == -1)
                    {
                        return GetRoundUpAmount(invoice);
                    }

                    return 0;
                });
            }

            if (invoice != null)
            {
                screen.TeeTimeDateTime = invoice.Time;
            }

            screen.TeeTimeRateName = invoice?.RateName;
            // The default currency code is used when there is no invoice or it carries no
            // currency.
            var currencyCode = invoice?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            screen.CurrencyCode = currencyCode;
            screen.IsPurchaseVipVisible = data.IsPurchaseVipVisible;
            screen.EstimatedSavings = data.EstimatedSavings;
            screen.IsVoxVisible = data.IsVoxEnabled && data.IsVoxVisible;
            var payment = data.Payment;
            PaymentOptionBase paymentOption = null;
            // A card is looked up in the wallet by the selected id, and the guest wallet's card is
            // used when that gives nothing. Other methods use shared singletons, and null is set
            // when no method is selected.
            if (payment.IsCreditCardSelected)
            {
                int selectedPaymentOptionId = payment.SelectedPaymentOptionId;
                paymentOption = wallet?.GetCreditCard(selectedPaymentOptionId)
                                ?? guestWallet?.CreditCard;
            }
            else if (payment.IsMasterPassSelected)
            {
                paymentOption = MasterPassPaymentOption.Instance;
            }
            else if (payment.IsApplePaySelected)
            {
                paymentOption = ApplePayPaymentOption.Instance;
            }

            screen.SelectedPaymentOption = paymentOption;
            if (showPromoCodes)
            {
                screen.PromoCodes = data.FinalCheckoutInvoice?.SplitPromoCodes();
            }

            // The tee time counts as paid at the course only when nothing is due at the course and
            // it is not a hot deal.
            var isPaidAtCourse = invoice.DueAtCourse.Summary.Total <= 0 && !invoice.IsHotDeal;
            if (skipPriceCalculations)
            {
                if (invoice != null)
                {
                    var itemSummaryPrice = invoice.TotalDue;
                    screen.InvoiceBill = new TeeTimeCheckoutInvoicePaymentBill(
                        data.SinglePlayerPriceAmount,
                        invoice.PlayerCount,
                        data.GroupSize,
                        data.GroupSizeLimit,
                        data.GolfRange,
                        invoice.TotalDue.GreensFeeItem.Original,
                        null,
                        invoice.TotalDue.TrueFees,
                        itemSummaryPrice.Summary.SalesTax - (itemSummaryPrice.TransactionFeeItem?.SalesTax ?? 0),
                        null,
                        0,
                        itemSummaryPrice.Summary.Total,
                        0,
                        0,
                        invoice.DueAtCourse.Summary.Total,
                        invoice.DueOnline.Summary.Total,
                        isPaidAtCourse,
                        charityAmount,
                        invoice.Time,
                        invoice.EstimatedChargeDate,
                        isBillVisible,
                        invoice.IsScheduledPaymentEnabled
                    );
                }
            }
            else
            {
                var dueOnlineCalculator = new DueOnlineCalculator();
                if (invoice != null)
                {
                    // Works out the maximum credit and gift card amounts that apply to this
                    // currency. CalculateApplied below depends on these values.
                    dueOnlineCalculator.CalculateMax(
                        payment.IsAccountCreditApplicable,
                        payment.IsGiftCardApplicable,
                        currencyCode,
                        wallet,
                        guestWallet
                    );

                    // When credit is applicable but none is available, both the calculator and the
                    // payment's apply flag are cleared, so credit is not shown as applied.
                    if (dueOnlineCalculator.IsAccountCreditApplicable &&
                        dueOnlineCalculator.AccountCreditMax == 0)
                    {
                        dueOnlineCalculator.IsAccountCreditApplicable = false;
                        payment.IsApplyAccountCredit = false;
                    }

                    // GiftCardMax is also zero when gift cards are not applicable, so in either
                    // case the gift card choice is turned off.
                    if (dueOnlineCalculator.GiftCardMax == 0)
                    {
                        payment.IsApplyGiftCard = false;
                    }

                    ItemSummaryPrice itemSummaryPrice = invoice.TotalDue;
                    decimal greensfee = data.SinglePlayerPriceAmount;
                    MembershipProductDataBill productDataBill = null;
                    var productInv = data?.FinalCheckoutState?.OrderInv?.ProductInvoice;
                    // The VIP product bill comes from one of three sources. If a side-cart promo
                    // code and a product price id are set, a membership bill is built from the
                    // product invoice. Otherwise, if a product invoice exists, its totals are
                    // used. Failing both, the VIP product's own subtotal and taxes are used.
                    if (data.IsPurchasingVip)
                    {
                        var mProvider = ServiceLocator.Get<INorsaNexGeneralProvider>();
                        if (!string.IsNullOrWhiteSpace(mProvider.SideCartPromoCode) && mProvider.ProductPriceId != -1)
                        {
                            mProvider.DebuggingFunction("MembershipInfo - SetData", productInv, mProvider, data);

                            var subttl = productInv?.Subtotal ?? 0;
                            var tax = productInv?.AdditionalTax ?? 0;
                            // A fixed product name is used when the provider gives none.
                            var name = mProvider?.ProductName ?? "LanreDor+ Subscription";
                            var type = "Membership";
                            decimal? reinstateCost = null;

                            productDataBill = new MembershipProductDataBill(subttl, tax, name, type, reinstateCost);
                        }
                        else if (productInv != null)
                        {
                            var vipSub = data?.VipProduct?.GetVipSubTotalTaxes();
                            var subttl = productInv?.Subtotal ?? 0;
                            var tax = productInv?.AdditionalTax ?? 0;
                            int? prodId = data?.VipProduct?.Product?.ProductId;
                            var prodId32 = prodId ?? 0;

                            int? prodPriceId = data?.VipProduct?.Product?.ProductPriceId;
                            var prodPriceId32 = prodPriceId ?? 0;

                            // The reinstate cost is the VIP subtotal converted to int, or null
                            // when there is no subtotal.
                            int? reinstateCost = vipSub?.Item1 != null ? (int)vipSub?.Item1 : (int?)null;
                            productDataBill = VipProductUtil.GetProductDataBill(
                                subttl,
                                tax,
                                prodId32,
                                prodPriceId32,
                                reinstateCost
                            );
                        }
                        else
                        {
                            var vipSub = data?.VipProduct?.GetVipSubTotalTaxes();
                            decimal subtotal = vipSub?.Item1 ?? 0;
                            decimal taxes = vipSub?.Item2 ?? 0;
                            int prodId32 = data?.VipProduct?.Product?.ProductId ?? 0;
                            int prodPriceId32 = data?.VipProduct?.Product?.ProductPriceId ?? 0;

                            int? reinstateCost = null;
                            productDataBill = VipProductUtil.GetProductDataBill(
                                subtotal,
                                taxes,
                                prodId32,
                                prodPriceId32,
                                reinstateCost
                            );
                        }
                    }

                    // Tax shown on the bill adds the product's taxes to the invoice sales tax.
                    var summaryTaxes = itemSummaryPrice.Summary.SalesTax + (productDataBill?.ProductTaxes ?? 0);
                    IEnumerable<Discount> discountApplied =
                        invoice.DiscountsApplied ?? Enumerable.Empty<Discount>();
                    // Only explicit discounts are listed and summed. The Amount of each one is
                    // read with .Value.
                    IEnumerable<Discount> explicitDiscounts =
                        discountApplied.Where((d) => d.IsExplicitDiscount());
                    var summaryDiscount = explicitDiscounts.Select((d) => d.Amount.Value).Sum();
                    // When buying VIP with a product invoice, every discount on every product item
                    // is added to the discount total.
                    if (productInv != null && (data?.IsPurchasingVip ?? false))
                    {
                        decimal totalDiscount = 0.0M;
                        foreach (var items in productInv.Items)
                        {
                            foreach (DiscountItem discount in items.Discounts)
                            {
                                totalDiscount += (decimal) discount.DiscountAmount;
                            }
                        }

                        summaryDiscount += totalDiscount;
                    }
                    
                    // The product's subtotal plus taxes is added on top of the tee-time total and
                    // on top of the amount due online.
                    var paymentSubTotal = (productDataBill?.ProductSubTotal ?? 0) +
                                           (productDataBill?.ProductTaxes ?? 0);
                    var summaryTotal = itemSummaryPrice.Summary.Total + paymentSubTotal + charityAmount;
                    // Credits and gift cards are applied to the tee-time online amount plus
                    // charity, never to the product cost. That is why paymentSubTotal is added
                    // afterwards.
                    dueOnlineCalculator.CalculateApplied(
                        invoice.DueOnline.Summary.Total,
                        payment.IsApplyAccountCredit,
                        payment.IsApplyGiftCard,
                        charityAmount
                    );
                    // The remaining due online is stored on the data so later steps use the
                    // adjusted amount.
                    var summaryDueOnline = dueOnlineCalculator.TeeTimeDueOnline + paymentSubTotal;
                    data.AdjustedDueOnline = summaryDueOnline;

                    screen.InvoiceBill = new TeeTimeCheckoutInvoicePaymentBill(
                        greensfee,
                        invoice.PlayerCount,
                        data.GroupSize,
                        data.GroupSizeLimit,
                        data.GolfRange,
                        itemSummaryPrice.GreensFeeItem.Original,
                        productDataBill,
                        itemSummaryPrice.TrueFees,
                        summaryTaxes,
                        explicitDiscounts,
                        summaryDiscount,
                        summaryTotal,
                        dueOnlineCalculator.AccountCreditApplied,
                        dueOnlineCalculator.GiftCardApplied,
                        invoice.DueAtCourse.Summary.Total,
                        summaryDueOnline,
                        isPaidAtCourse,
                        charityAmount,
                        invoice.Time,
                        invoice.EstimatedChargeDate,
                        isBillVisible,
                        invoice.IsScheduledPaymentEnabled
                    );
                }
            }
        }

        /// <summary>
        /// Any exception from locating or calling the manager is swallowed, and a missing manager
        /// is skipped, so the screen update always carries on.
        /// </summary>
        private static void OnCharitiesFirstTimeLoaded()
        {
            try
            {
                ServiceLocator.Get<TeeTimeCheckoutManager>()
                    ?.OnCharitiesFirstTimeLoaded();
            }
            catch (Exception)
            {
                //ignored
            }
        }

        /// <summary>
        /// Round up amount for charity.
        /// </summary>
        public static decimal GetRoundUpAmount(TeeTimeInvoice invoice)
        {
            // Returns the gap to the next whole unit of the due-online total. For example, 23.40
            // gives 24 - 23.40 = 0.60, while an exact total or a missing invoice gives 0.
            var invoiceTotal = invoice?.DueOnline?.Summary?.Total ?? 0.0M;
            return Math.Ceiling(invoiceTotal) - invoiceTotal;
        }

        /// <summary>
        /// Calculator for amount due online state based on wallet, payment, currency.
        /// </summary>
        public class DueOnlineCalculator
        {
            /// <summary>
            /// Is the cash out account credit available amount and user is selected as reward.
            /// </summary>
            public bool IsAccountCreditApplicable;

            /// <summary>
            /// Is the gift card amount available and user is selected as reward.
            /// </summary>
            public bool IsGiftCardApplicable;

            /// <summary>
            /// Total account credit available amount.
            /// </summary>
            public decimal AccountCreditMax;

            /// <summary>
            /// Total gift card amount available.
            /// </summary>
            public decimal GiftCardMax;

            /// <summary>
            /// Total amount due online for current tee time summary.
            /// Amount may not be paid exclusively by this payment.
            /// </summary>
            public decimal TeeTimeDueOnline;

            /// <summary>
            /// This tee time summary amount due online paid by account credit.
            /// </summary>
            public decimal AccountCreditApplied;

            /// <summary>
            /// This tee time summary amount due online paid by gift card.
            /// </summary>
            public decimal GiftCardApplied;

            /// <summary>
            /// Uses the wallet's gift card total and falls back to the guest wallet only when the
            /// wallet gives no value. It returns 0 when neither does.
            /// </summary>
            public static decimal GetGiftCardTotal(string currencyCode, Wallet wallet, GuestWallet guestWallet)
            {
                return wallet?.GetGiftCardTotal(currencyCode)
                       ?? guestWallet?.GetGiftCardTotal(currencyCode)
                       ?? 0;
            }

            /// <summary>
            /// Account credit comes only from the full wallet; a guest wallet is never used.
            /// </summary>
            public static decimal GetAccountCreditTotal(string currencyCode, Wallet wallet)
            {
                return wallet?.GetAccountCreditTotal(currencyCode) ?? 0;
            }

            /// <summary>
            /// Get available account credit amount that will be applied to booking using auxiliary wallet for certain payment option.
            /// </summary>
            /// <param name="checkoutData">Checkout data</param>
            /// <param name="currencyCode">Currency used by checkout data</param>
            /// <param name="wallet">Auxiliary wallet</param>
            /// <returns>Available account credit amount</returns>
            public static decimal GetApplicableAccountCredit(
                TeeTimeCheckoutData checkoutData,
                string currencyCode,
                Wallet wallet
            )
            {
                // Returns 0 without a checkout or a wallet. No guest wallet and no donation are
                // passed to the calculator here.
                if (checkoutData == null || wallet == null)
                {
                    return 0;
                }

                PaymentData payment = checkoutData.Payment;
                var dueOnlineCalculator = new DueOnlineCalculator();
                dueOnlineCalculator.CalculateMax(
                    payment.IsAccountCreditApplicable,
                    payment.IsGiftCardApplicable,
                    currencyCode,
                    wallet,
                    null
                );
                TeeTimeInvoice displayInvoice = checkoutData.GetDisplayInvoice();
                decimal invoiceTotal = displayInvoice?.DueOnline.Summary.Total ?? 0;
                dueOnlineCalculator.CalculateApplied(
                    invoiceTotal,
                    payment.IsApplyAccountCredit,
                    payment.IsApplyGiftCard
                );
                // When credit is applied, this returns the credit used. Otherwise it returns the
                // online amount still due after any gift card.
                return payment.IsApplyAccountCredit
                    ? dueOnlineCalculator.AccountCreditApplied
                    : dueOnlineCalculator.TeeTimeDueOnline;
            }

            /// <summary>
            /// Set gift card and account credit availability to use for calculations.
            /// </summary>
            /// <param name="isAccountCreditApplicable">Is the cash out account credit available amount and user is selected as reward</param>
            /// <param name="isGiftCardApplicable">Is the gift card amount available and user is selected as reward</param>
            /// <param name="currencyCode">Currency used by wallet values</param>
            /// <param name="wallet">Auxiliary wallet</param>
            /// <param name="guestWallet">Auxiliary wallet</param>
            public void CalculateMax(
                bool isAccountCreditApplicable,
                bool isGiftCardApplicable,
                string currencyCode,
                Wallet wallet,
                GuestWallet guestWallet
            )
            {
                // These flags are stored so CalculateApplied can read them. A false flag leaves
                // its maximum at 0 without asking any wallet.
                IsAccountCreditApplicable = isAccountCreditApplicable;
                IsGiftCardApplicable = isGiftCardApplicable;
                var accountCreditAmount = 0.0m;
                if (IsAccountCreditApplicable)
                {
                    accountCreditAmount = GetAccountCreditTotal(currencyCode, wallet);
                }

                var giftCardAmount = 0.0m;
                if (IsGiftCardApplicable)
                {
                    giftCardAmount = GetGiftCardTotal(currencyCode, wallet, guestWallet);
                }

                AccountCreditMax = accountCreditAmount;
                GiftCardMax = giftCardAmount;
            }

            /// <summary>
            /// Apply available account credit and gift card to tee time summary and calculate the amount paid using account credit, gift card and the amount remaining.
            /// </summary>
            /// <param name="teeTimeDueOnline">Tee time due online</param>
            /// <param name="isApplyAccountCredit">Is use account credit for payment</param>
            /// <param name="isApplyGiftCard">Is use gift card for payment</param>
            /// <param name="donationAmount">(Optional)Amount of donations to charity</param>
            public void CalculateApplied(
                decimal teeTimeDueOnline,
                bool isApplyAccountCredit,
                bool isApplyGiftCard,
                decimal donationAmount = 0.0M
            )
            {
                // A zero tee-time amount turns off both credit and gift card for this calculation.
                // The check runs before the donation is added, so a donation-only total is never
                // covered by them.
                if (teeTimeDueOnline == 0)
                {
                    IsAccountCreditApplicable = false;
                    IsGiftCardApplicable = false;
                }

                // Due online should contain donations as charity as well.
                if (donationAmount > 0)
                {
                    teeTimeDueOnline += donationAmount;
                }

                // Account credit is used first, and the gift card covers what is left. For
                // example, 50 due plus a 0.60 donation is 50.60. Credit with a maximum of 20
                // applies 20, leaving 30.60. A gift card with a maximum of 40 then applies 30.60,
                // leaving 0 due.
                var accountCreditApplied = 0.0m;
                if (IsAccountCreditApplicable && isApplyAccountCredit)
                {
                    // The amount applied is capped at what is still due, so the remaining amount
                    // never goes below zero.
                    accountCreditApplied = AccountCreditMax > teeTimeDueOnline ? teeTimeDueOnline : AccountCreditMax;
                    teeTimeDueOnline -= accountCreditApplied;
                }

                var giftCardApplied = 0.0m;
                if (IsGiftCardApplicable && isApplyGiftCard)
                {
                    giftCardApplied = GiftCardMax > teeTimeDueOnline ? teeTimeDueOnline : GiftCardMax;
                    teeTimeDueOnline -= giftCardApplied;
                }

                AccountCreditApplied = accountCreditApplied;
                GiftCardApplied = giftCardApplied;
                TeeTimeDueOnline = teeTimeDueOnline;
            }
        }
    }
}
