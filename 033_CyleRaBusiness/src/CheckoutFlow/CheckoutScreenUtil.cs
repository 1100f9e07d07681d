/*
 * Builds the tee-time checkout screen's state and price bill from a TeeTimeCheckoutData holding a
 * member invoice plus optional guest, alternate and partner invoices. SetData is the public entry
 * point: it picks the payment option, copies display fields onto the screen, runs the charity
 * setup, then sums greens fees, taxes, fees and due amounts across every invoice. It finishes by
 * assigning a CourseAppCheckoutInvoicePaymentBill, built one of two ways. With
 * skipPriceCalculations it takes a simpler path without membership, discounts or wallet credit.
 * Otherwise it adds VIP membership totals and account-credit and gift-card amounts. SetCharityData
 * and the full-price path also write back into data (Donations, IsCharityAutoApplied,
 * AdjustedDueOnline, payment flags).
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Business.CheckoutFlow
{
    public static class CheckoutScreenUtil
    {
        /// <summary>
        /// Sets up the charity list and any pre-selected donation on the screen and returns the
        /// donation amount to add to the bill. Donations with DonationAmount -1 mean "round up",
        /// and their amount is worked out from the member invoice. Example: donations of 5 and -1
        /// with a round-up amount of 0.40 return 5.40. It returns zero when there are no charities
        /// or no donations.
        /// </summary>
        private static decimal SetCharityData(ITeeTimeCheckoutScreen screen, TeeTimeCheckoutData data, TeeTimeInvoice invoice, TeeTimeInvoice alternateInvoice, TeeTimeInvoice guestInvoice)
        {
            // A null charity list is treated as empty so the loops and Count checks below always
            // have a list to work on.
            var charities = invoice.Charities ?? new List<Charity>();
            var donations = data?.Donations;
            var willAutoApply = false;
            var hasCurrentDonations = donations?.Count > 0;
            // Auto-apply happens only once per screen: only when the user has no donations yet and
            // the screen has not been auto-applied before. The flag set on the screen blocks later
            // calls from replacing the user's choices.
            if (!hasCurrentDonations && !screen.IsCharityAutoApplied && charities.Count > 0)
            {
                screen.IsCharityAutoApplied = true;
                willAutoApply = true;
                data.IsCharityAutoApplied = true;
            }

            // The callback captures this charities list, so opting a charity in or out changes the
            // same Charity objects later passed to SetCharities.
            screen.UpdateCharityOptInAction = (charityId, removed) =>
            {
                var charity = charities?.FirstOrDefault(x => x.Id == charityId);
                if (charity != null)
                {
                    charity.AutoOptIn = !removed;
                }
            };

            var roundType = CharitySupportType.RoundUp;
            // Round-up is offered only if every invoice present has a positive round-up amount; a
            // missing guest or alternate invoice does not block it.
            var canRoundTeeTimeAmount = CyleRa.Checkout.Service.Views.CheckoutScreenUtil.GetRoundUpAmount(invoice) > decimal.Zero;
            var canRoundGuestAmount = guestInvoice == null || CyleRa.Checkout.Service.Views.CheckoutScreenUtil.GetRoundUpAmount(guestInvoice) > decimal.Zero;
            var canRoundAlternateTeeTimeAmount = alternateInvoice == null || CyleRa.Checkout.Service.Views.CheckoutScreenUtil.GetRoundUpAmount(alternateInvoice) > decimal.Zero;
            var canRoundUpAmount = canRoundTeeTimeAmount && canRoundGuestAmount && canRoundAlternateTeeTimeAmount;
            foreach (var charity in charities)
            {
                var hasSupportTypes = charity.CharitySupportTypes?.Any(x => x == roundType);
                var hasRoundUp = hasSupportTypes == true && canRoundUpAmount;

                // A new one-item list replaces data.Donations for each qualifying charity. If
                // several auto-opt-in charities qualify, the last one in the list wins.
                if (charity.AutoOptIn && hasRoundUp && willAutoApply)
                {
                    // The -1 amount marks a round-up donation whose value is filled in later from
                    // the invoice.
                    data.Donations = new List<CharitableDonation>
                    {
                        new CharitableDonation
                        {
                            CharityId = charity.Id,
                            CharityName = charity.Name,
                            EmployerIdentificationNumber = charity.EmployerIdentificationNumber,
                            DonationAmount = -1,
                            SelectedCharitySupportType = (int)roundType
                        }
                    };
                }

                // Round-up is taken out of a charity's support types when that charity offers it
                // but the amount cannot be rounded. This keeps the screen from offering that
                // option.
                if (hasSupportTypes == true && !hasRoundUp)
                {
                    //We need to remove the CharitySupportType if we cannot round up the amount
                    charity.CharitySupportTypes = charity.CharitySupportTypes?.Where(x => x != roundType);
                }
            }

            //We need to remove the RoundUpValue donation if we cannot round up the amount
            data.Donations = data.Donations
                ?.Where(x =>
                {
                    // Existing round-up donations are dropped when rounding is not possible; other
                    // donation types are kept, and a null list stays null.
                    var isRoundUpValue = x.SelectedCharitySupportType == (int)roundType;
                    var shouldRemove = isRoundUpValue && !canRoundUpAmount;
                    return !shouldRemove;
                })
                .ToList();

            screen.SetCharities(charities, data.Donations, invoice.CurrencyCode);

            // Charity visibility depends only on the invoice having charities, not on whether
            // anything is donated.
            var shouldDisplayCharities = charities.Count > 0;
            screen.IsCharityVisible = shouldDisplayCharities;
            var charityDonations = 0m;

            if (shouldDisplayCharities && data.Donations?.Count > 0)
            {
                if (willAutoApply)
                {
                    // The manager is notified only on the call that auto-applied a donation.
                    OnCharitiesFirstTimeLoaded();
                }

                //The 'RoundUpValue' type is the only one that has us figure out a donation amount here until they enter a value 
                foreach (var donation in data.Donations)
                {
                    // Any sentinel donation is forced back to the RoundUp support type so the
                    // screen and the amount sum agree on how it is valued.
                    if (donation.DonationAmount == -1)
                    {
                        donation.SelectedCharitySupportType = (int)CharitySupportType.RoundUp;
                    }
                }

                // Positive amounts count as they are, -1 counts as the member invoice's round-up
                // amount, and zero or other negative amounts count as nothing.
                charityDonations = data.Donations.Sum(x => x.DonationAmount > decimal.Zero ? x.DonationAmount : x.DonationAmount == -1 ? CyleRa.Checkout.Service.Views.CheckoutScreenUtil.GetRoundUpAmount(invoice) : decimal.Zero);
            }
            return charityDonations;
        }

        /// <summary>
        /// Maps the selected payment method to a payment option object, checking credit card first,
        /// then MasterPass, then Apple Pay. It returns null when none is selected.
        /// </summary>
        private static PaymentOptionBase GetPaymentOption(PaymentData paymentData, Wallet wallet, GuestWallet guestWallet)
        {
            if (paymentData.IsCreditCardSelected)
            {
                var paymentOptionId = paymentData.SelectedPaymentOptionId;
                // The card is looked up in the signed-in wallet by id, and the guest wallet's
                // single card is used when there is no wallet or no match.
                return wallet?.GetCreditCard(paymentOptionId) ?? guestWallet?.CreditCard;
            }
            else if (paymentData.IsMasterPassSelected)
            {
                return MasterPassPaymentOption.Instance;
            }
            else if (paymentData.IsApplePaySelected)
            {
                return ApplePayPaymentOption.Instance;
            }
            return null;
        }

        /// <summary>
        /// Returns the membership line for the bill, or null when the user is not buying VIP.
        /// </summary>
        private static MembershipProductDataBill GetMembershipData(TeeTimeCheckoutData data, ProductInvoice vipInvoice)
        {
            if (data.IsPurchasingVip)
            {
                var checkoutManager = ServiceLocator.Get<INorsaNexGeneralProvider>();
                // A non-blank side-cart promo code with a set product price id (not -1) builds the
                // bill straight from the VIP invoice, under a fixed default name when the provider
                // has none.
                if (!string.IsNullOrWhiteSpace(checkoutManager.SideCartPromoCode) && checkoutManager.ProductPriceId != -1)
                {
                    checkoutManager.DebuggingFunction("MembershipInfo - SetData", new object[] { vipInvoice, checkoutManager, data });

                    var productSubTotal = vipInvoice?.Subtotal ?? decimal.Zero;
                    var taxes = vipInvoice?.AdditionalTax ?? decimal.Zero;
                    var productName = checkoutManager?.ProductName ?? "LanreDor+ Subscription";
                    var productType = "Membership";

                    return new MembershipProductDataBill(productSubTotal, taxes, productName, productType, null);
                }
                else
                {
                    // Falls back to the VIP product's own subtotal and tax pair (Item1, Item2)
                    // when there is no VIP invoice; each missing value becomes zero.
                    var prices = vipInvoice != null ? data?.VipProduct?.GetVipSubTotalTaxes() : data?.VipProduct?.GetVipSubTotalTaxes();
                    var productSubTotal = vipInvoice?.Subtotal ?? prices?.Item1 ?? decimal.Zero;
                    var taxes = vipInvoice?.AdditionalTax ?? prices?.Item2 ?? decimal.Zero;
                    int productId = data?.VipProduct?.Product?.ProductId ?? 0;
                    int productPriceId = data?.VipProduct?.Product?.ProductPriceId ?? 0;
                    var numberOfMonths = vipInvoice != null ? (int?)prices?.Item1 : null;

                    return VipProductUtil.GetProductDataBill(productSubTotal, taxes, productId, productPriceId, numberOfMonths);
                }               
            }
            return null;
        }

        /// <summary>
        /// Combines the extra fee lines of all invoice totals into one list with one entry per fee
        /// Key. Null totals or a null partner array add nothing. Grouping keeps keys in first-seen
        /// order. Amounts are summed, while text, tax-included flag and type come from the first
        /// item. Example: a member fee of 2 and a guest fee of 3 under the same key become one
        /// entry with Total 5.
        /// </summary>
        public static IList<ItemPrice> MergeTrueFees(ItemSummaryPrice total, ItemSummaryPrice guestTotal, ItemSummaryPrice alternateTotal, ItemSummaryPrice[] partnersTotal)
        {
            // merge allfees and prevent duplicates by grouping by key
            var partnersFees = partnersTotal == null ? Enumerable.Empty<ItemPrice>() : partnersTotal.SelectMany(price => price.TrueFees);

            var allOtherTrueFees = total?.TrueFees ?? Enumerable.Empty<ItemPrice>();
            var allGuestTrueFees = guestTotal?.TrueFees ?? Enumerable.Empty<ItemPrice>();
            var alternateTrueFees = alternateTotal?.TrueFees ?? Enumerable.Empty<ItemPrice>();
            var trueFees = allOtherTrueFees.Concat(allGuestTrueFees).Concat(alternateTrueFees).Concat(partnersFees).GroupBy(x => x.Key).Select(g => new ItemPrice
            {
                Discount = g.Sum(x => x.Discount),
                DisplayText = g.First().DisplayText,
                IsTaxIncluded = g.First().IsTaxIncluded,
                Key = g.Key,
                Original = g.Sum(x => x.Original),
                SalesTax = g.Sum(x => x.SalesTax),
                SubTotal = g.Sum(x => x.SubTotal),
                Total = g.Sum(x => x.Total),
                Type = g.First().Type
            }).ToList();

            return trueFees;
        }

        public static void SetData(ITeeTimeCheckoutScreen screen, TeeTimeCheckoutData data,
            bool skipPriceCalculations, Wallet wallet, GuestWallet guestWallet = null,
            List<string> invoicePromoCodesQuery = null,
            bool showPromoCodes = true)
        {
            // The price counts as adjusted when split payment is on or the scheduled-payment text
            // is set to always show.
            bool isPriceAdjusted = data.IsSplitPaymentOn || TeeTimeCheckoutFlowResource.ShowScheduledPaymentTextAlways;
            TeeTimeInvoice invoice = data.MemberInvoice;
            TeeTimeInvoice guestInvoice = data.GuestInvoice?.Invoice;
            TeeTimeInvoice alternateInvoice = data.AlternateInvoice?.Invoice;
            // Partner invoices default to an empty array so later sums over them can run without
            // null checks.
            TeeTimeInvoice[] partnersInvoices = data.PartnersInvoices?.Select(x => x.Invoice).ToArray() ?? new TeeTimeInvoice[0];

            string currencyCode = invoice?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;

            var paymentData = data.Payment;
            // The payment option is resolved before SetScreenInitialData because that method puts
            // it on the screen.
            var paymentOption = GetPaymentOption(paymentData, wallet, guestWallet);

            SetScreenInitialData(data, screen, wallet, guestWallet, invoice, guestInvoice, alternateInvoice, partnersInvoices, paymentOption, currencyCode, showPromoCodes);
            // Charity setup has to run before the bill is built: it may rewrite data.Donations,
            // and its returned amount goes into the subtotal and due online.
            var charityDonations = SetCharityData(screen, data, invoice, alternateInvoice, guestInvoice);

            var showPrepaidMessage = CheckIfPrepaidIsRequired(invoice, guestInvoice, alternateInvoice, partnersInvoices);

            var greensFees = invoice.TotalDue;
            var useAlternatePrices = greensFees?.GreensFeeItem == null && invoice?.Pricing != null;
            var guestGreensFees = guestInvoice?.TotalDue;
            var alternateGreensFees = alternateInvoice?.TotalDue;
            var partnersGreensFees = partnersInvoices?.Select(i => i.TotalDue).ToArray();
            var singlePlayerAmount = data.SinglePlayerPriceAmount;
            // Member players include golf partner members; alternate players add the non-empty
            // alternate partner count only when an alternate invoice exists.
            var playerCount = invoice.PlayerCount + data.GolfPartnersMembersCount;
            var partnersPlayerCount = data.AlternateInvoice == null ? data.AlternatePlayerCount : data.AlternatePlayerCount + data.NotEmptyAlternatePartnersPlayerCount;
            var alternateSinglePlayerAmount = data.AlternateSinglePlayerPriceAmount ?? 0m;
            var preDiscountGreensFee = useAlternatePrices ? guestInvoice?.PreDiscountPricing?.GreensFees?.Value : guestGreensFees?.GreensFeeItem?.Original;
            var alternatePreDiscountGreensFee = useAlternatePrices ? partnersInvoices?.Sum(inv => inv.PreDiscountPricing?.GreensFees?.Value ?? 0) : partnersGreensFees?.Sum(price => price.GreensFeeItem?.Original ?? decimal.Zero);
            var guestCount = data.GuestPartnersPlayerCount;
            var guestPlayerCount = (guestInvoice?.PlayerCount ?? 0) + guestCount;
            var guestRate = data.GuestRate;
            var guestGreensFee = (decimal?)guestRate;
            // Each total below sums the member invoice with every guest, alternate and partner
            // invoice, and a missing part counts as zero.
            var singlePlayerSubTotal = greensFees.Summary.Total + (guestGreensFees?.Summary?.Total ?? 0) + (alternateGreensFees?.Summary?.Total ?? 0) + (partnersGreensFees?.Sum(price => price.Summary?.Total ?? decimal.Zero) ?? 0);
            var dueAtCourse = invoice.DueAtCourse.Summary.Total + (guestInvoice?.DueAtCourse?.Summary?.Total ?? 0) + (alternateInvoice?.DueAtCourse?.Summary?.Total ?? 0) + (partnersInvoices?.Sum(inv => inv.DueAtCourse?.Summary?.Total ?? 0) ?? 0);
            var dueOnline = invoice.DueOnline.Summary.Total + (guestInvoice?.DueOnline?.Summary?.Total ?? 0) + (alternateInvoice?.DueOnline?.Summary?.Total ?? 0) + (partnersInvoices?.Sum(inv => inv.DueOnline?.Summary?.Total ?? 0) ?? 0);
            var preTaxGreensFees = invoice.TotalDue.GreensFeeItem.Original + (guestInvoice?.TotalDue?.GreensFeeItem?.Original ?? 0) + (alternateInvoice?.TotalDue?.GreensFeeItem?.Original ?? 0) + (partnersInvoices?.Sum(inv => inv.TotalDue?.GreensFeeItem?.Original ?? 0) ?? 0);

            var mergedTrueFees = MergeTrueFees(greensFees, guestGreensFees, alternateGreensFees, partnersGreensFees);

            if (skipPriceCalculations)
            {
                if (invoice != null)
                {
                    // Guest pricing applies only for a signed-in user with the guest rate active
                    // and more than one player. One player is then billed as the member and the
                    // others as guests.
                    var isGuestFeeActive = data.IsGuestRateActive && data.IsAuthenticated() && invoice.PlayerCount > 1;
                    if (isGuestFeeActive)
                    {
                        playerCount = 1;
                        guestPlayerCount = invoice.PlayerCount - 1;
                        guestRate = data.GuestRate;
                        guestGreensFee = data.GuestRate;
                        // Each guest's price changes by the gap between the guest rate and the
                        // single-player price. Example: rate 40, single price 50 and 4 players
                        // give (40 - 50) * 3 = -30, so a subtotal of 200 becomes 170.
                        var guestAmountToAdd = ((decimal)data.GuestRate.GetValueOrDefault() - singlePlayerAmount) * (invoice.PlayerCount - 1);
                        // A total that is zero stays zero, so free bookings do not pick up the
                        // guest adjustment.
                        singlePlayerSubTotal = singlePlayerSubTotal == decimal.Zero ? decimal.Zero : singlePlayerSubTotal + guestAmountToAdd;
                        dueAtCourse = dueAtCourse == decimal.Zero ? decimal.Zero : dueAtCourse + guestAmountToAdd;
                        dueOnline = dueOnline == decimal.Zero ? decimal.Zero : dueOnline + guestAmountToAdd;
                        preTaxGreensFees = preTaxGreensFees == decimal.Zero ? decimal.Zero : preTaxGreensFees + guestAmountToAdd;
                    }
                    // Taxes here cover only the member and guest greens fees, with transaction-fee
                    // tax removed; alternate and partner taxes are not included on this path.
                    var taxes = (greensFees.Summary.SalesTax - (greensFees.TransactionFeeItem?.SalesTax ?? decimal.Zero))
                        + (guestGreensFees?.Summary?.SalesTax ?? 0)
                        - (guestGreensFees?.TransactionFeeItem?.SalesTax ?? 0);
                    // This simple bill has no membership line, no discounts and no credit or gift
                    // card applied, which is why those arguments are null or zero.
                    screen.InvoiceBill = new CourseAppCheckoutInvoicePaymentBill(singlePlayerAmount, guestRate, alternateSinglePlayerAmount,
                        playerCount + guestPlayerCount + partnersPlayerCount, playerCount, guestPlayerCount, partnersPlayerCount,
                        data.GroupSize, data.GroupSizeLimit, data.GolfRange, preTaxGreensFees, null, mergedTrueFees, taxes, null, decimal.Zero, singlePlayerSubTotal,
                        decimal.Zero, decimal.Zero, dueAtCourse, dueOnline, showPrepaidMessage, charityDonations, invoice.Time, invoice.EstimatedChargeDate, isPriceAdjusted, invoice.IsScheduledPaymentEnabled);
                }
            }             
            else
            {
                var calculator = new CyleRa.Checkout.Service.Views.CheckoutScreenUtil.DueOnlineCalculator();

                if (invoice != null)
                {
                    // CalculateMax must run first: the checks below read its maximums and may
                    // switch off credit or gift card before CalculateApplied uses those flags.
                    calculator.CalculateMax(paymentData.IsAccountCreditApplicable, paymentData.IsGiftCardApplicable, currencyCode,
                        wallet, guestWallet);

                    // Account credit with nothing available is switched off on both the calculator
                    // and the stored payment data so it is not shown as applied.
                    if (calculator.IsAccountCreditApplicable && calculator.AccountCreditMax == decimal.Zero)
                    {
                        calculator.IsAccountCreditApplicable = false;
                        paymentData.IsApplyAccountCredit = false;
                    }

                    // A gift card with no balance is switched off only in the payment data, which
                    // is what CalculateApplied receives.
                    if (calculator.GiftCardMax == decimal.Zero)
                    {
                        paymentData.IsApplyGiftCard = false;
                    }

                    var vipInvoice = data?.FinalCheckoutState?.OrderInv?.ProductInvoice;
                    var vipProduct = GetMembershipData(data, vipInvoice);

                    // Unlike the simple path, these taxes include every invoice's sales tax plus
                    // the membership tax.
                    var totalTaxes = greensFees.Summary.SalesTax
                        + (guestGreensFees?.Summary?.SalesTax ?? 0)
                        + (alternateGreensFees?.Summary?.SalesTax ?? 0)
                        + (partnersGreensFees?.Sum(price => price.Summary?.SalesTax ?? decimal.Zero) ?? 0)
                        + (vipProduct?.ProductTaxes ?? 0);

                    var explicitDiscounts = CalculateExplicitDiscounts(invoice, guestInvoice, alternateInvoice, partnersInvoices);
                    var totalDiscounts = CalculateTotalDiscounts(data, explicitDiscounts, vipInvoice);

                    var vipTotals = (vipProduct?.ProductSubTotal ?? 0) + (vipProduct?.ProductTaxes ?? 0);
                    // The displayed subtotal adds the membership price and tax and the charity
                    // donations to the summed greens fees.
                    singlePlayerSubTotal = singlePlayerSubTotal + vipTotals + charityDonations;

                    calculator.CalculateApplied(dueOnline, paymentData.IsApplyAccountCredit, paymentData.IsApplyGiftCard, charityDonations);
                    // The calculator works out what is still due online after credit, gift card
                    // and donations. The membership total is added afterwards, and the result is
                    // saved on data as AdjustedDueOnline.
                    dueOnline = calculator.TeeTimeDueOnline + vipTotals;

                    data.AdjustedDueOnline = dueOnline;

                    screen.InvoiceBill = new CourseAppCheckoutInvoicePaymentBill(singlePlayerAmount, guestRate, alternateSinglePlayerAmount,
                        playerCount + guestPlayerCount + partnersPlayerCount, playerCount, guestPlayerCount, partnersPlayerCount,
                        data.GroupSize, data.GroupSizeLimit, data.GolfRange, preTaxGreensFees, vipProduct, mergedTrueFees, totalTaxes, explicitDiscounts, totalDiscounts, singlePlayerSubTotal,
                        calculator.AccountCreditApplied, calculator.GiftCardApplied, dueAtCourse, dueOnline, showPrepaidMessage,
                        charityDonations, invoice.Time, invoice.EstimatedChargeDate, isPriceAdjusted, invoice.IsScheduledPaymentEnabled);
                }
            }


        }

        /// <summary>
        /// Copies the descriptive, non-price fields from the checkout data onto the screen;
        /// VipProduct is read directly, so data must always carry one.
        /// </summary>
        private static void SetScreenInitialData(TeeTimeCheckoutData data, ITeeTimeCheckoutScreen screen, Wallet wallet, GuestWallet guestWallet,
            TeeTimeInvoice invoice, TeeTimeInvoice guestInvoice, TeeTimeInvoice alternateInvoice, TeeTimeInvoice[] partnersInvoices, PaymentOptionBase paymentOption,
            string currencyCode, bool showPromoCodes)
        {
            screen.FacilitySummary = data.Facility;
            screen.TeeTimeRateTags = data.DisplayRateTags;
            screen.ProductType = data.VipProduct.ProductType;
            screen.Product = data.VipProduct.Product;
            screen.ProductPrice = data.VipProduct.ProductPrice;
            if (invoice != null)
            {
                screen.TeeTimeDateTime = invoice.Time;
            }

            screen.TeeTimeRateName = invoice?.RateName;
            screen.CurrencyCode = currencyCode;
            screen.IsPurchaseVipVisible = data.IsPurchaseVipVisible;
            screen.EstimatedSavings = data.EstimatedSavings;
            // Vox shows only when it is both enabled and marked visible.
            screen.IsVoxVisible = data.IsVoxEnabled && data.IsVoxVisible;
            screen.SelectedPaymentOption = paymentOption;

            if (showPromoCodes)
            {
                // Promo codes are set only when asked for; with no final invoice the null result
                // leaves PromoCodes null.
                screen.PromoCodes = (List<string>)data.FinalCheckoutInvoice?.SplitPromoCodes();
            }
        }      

        /// <summary>
        /// Gathers the discounts applied on every invoice and keeps the explicit ones. The query is
        /// deferred, so it is evaluated each time it is enumerated (once for the total and again
        /// wherever the bill reads it).
        /// </summary>
        private static IEnumerable<Discount> CalculateExplicitDiscounts(TeeTimeInvoice invoice, TeeTimeInvoice guestInvoice, TeeTimeInvoice alternateInvoice, TeeTimeInvoice[] partnersInvoices)
        {
            var allDiscounts = (invoice.DiscountsApplied ?? Enumerable.Empty<Discount>())
                .Concat(guestInvoice?.DiscountsApplied ?? Enumerable.Empty<Discount>())
                .Concat(alternateInvoice?.DiscountsApplied ?? Enumerable.Empty<Discount>())
                .Concat(partnersInvoices.SelectMany(inv => inv.DiscountsApplied ?? Enumerable.Empty<Discount>()));

            var explicitDiscounts = allDiscounts.Where(d => d.IsExplicitDiscount());
            return explicitDiscounts;
        }
        /// <summary>
        /// Adds the explicit discount amounts, and membership item discounts when a VIP purchase
        /// has an invoice, into one total for the bill.
        /// </summary>
        private static decimal CalculateTotalDiscounts(TeeTimeCheckoutData data, IEnumerable<Discount> explicitDiscounts, ProductInvoice vipInvoice)
        {
            var totalDiscounts = explicitDiscounts.Sum(d => d.Amount.Value);

            if (vipInvoice != null && (data?.IsPurchasingVip ?? false))
            {
                foreach (var item in vipInvoice.Items)
                {
                    foreach (var discount in item.Discounts)
                    {
                        totalDiscounts += (decimal)discount.DiscountAmount;
                    }
                }
            }
            return totalDiscounts;
        }

        /// <summary>
        /// Returns true when nothing is due at the course on any invoice and the member booking is
        /// not a hot deal. Partner invoices are judged by their combined total, so partner amounts
        /// of 5 and -5 sum to zero and count as nothing due.
        /// </summary>
        private static bool CheckIfPrepaidIsRequired(TeeTimeInvoice invoice, TeeTimeInvoice guestInvoice, TeeTimeInvoice alternateInvoice, TeeTimeInvoice[] partnersInvoices)
        {
            var priceIsSetAndFree = invoice.DueAtCourse.Summary.Total <= decimal.Zero;
            var guestPriceIsSetAndFreeOrNotNeeded = (guestInvoice == null || guestInvoice.DueAtCourse.Summary.Total <= decimal.Zero);
            var guestPartnerPriceIsSetAndFreeOrNotNeeded = !(partnersInvoices != null && partnersInvoices.Length != 0) || partnersInvoices.Sum(inv => inv.DueAtCourse.Summary.Total) <= decimal.Zero;
            var alterntePriceIsSetAndFreeOrNotNeeded = (alternateInvoice == null || alternateInvoice.DueAtCourse.Summary.Total <= decimal.Zero);

            var showPrepaidMessage = priceIsSetAndFree && guestPriceIsSetAndFreeOrNotNeeded && guestPartnerPriceIsSetAndFreeOrNotNeeded && alterntePriceIsSetAndFreeOrNotNeeded && !invoice.IsHotDeal;
            return showPrepaidMessage;
        }

        /// <summary>
        /// Tells the checkout manager that charities were first auto-applied; any exception is
        /// discarded so the charity setup in SetCharityData carries on.
        /// </summary>
        private static void OnCharitiesFirstTimeLoaded()
        {
            try
            {
                ServiceLocator.Get<TeeTimeCheckoutManager>()?.OnCharitiesFirstTimeLoaded();
            }
            catch (Exception)
            {
            }
           
        }
    }
}
