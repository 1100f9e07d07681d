/*
 * Static helpers bind checkout screen views. They fill labels, prices, sub texts and action keys
 * on view interfaces from the invoice bill, the chosen payment option, promo codes and loyalty
 * data. The invoice methods map a flat row index onto a fixed sequence of sections, and an
 * optional section takes an index only when it is present; SetInvoiceUi and GetInvoiceUiItems
 * share that one mapping. Error text and VIP purchase rows come from a delegate and a provider set
 * from outside, so GetErrorMessageFunc and the service locator registration must be in place
 * before those calls. EmptyPrice and IsPriceDetailsExpanded are static values shared by every
 * caller.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Xception;

namespace CyleRa.Checkout.Service
{
    public static class CheckoutUiUtil
    {
        /// <summary>
        /// Supplies the text for the unknown tee time error in GetFilteredMessages; when it is left
        /// null, that error's Message is set to null rather than kept.
        /// </summary>
        public static Func<ErrorMessageCode, string> GetErrorMessageFunc { get; set; }

        /// <summary>
        /// Replaces the message of the first unknown tee time error and puts it first,
        /// followed by all errors that are not unknown tee time errors.
        /// </summary>
        public static IList<ErrorMessageCode> GetFilteredMessages(this IList<ErrorMessageCode> errors)
        {
            // Any exception inside is swallowed and the caller gets null instead of a list. This
            // includes the one Where throws when errors is null.
            try
            {
                var filteredList = new List<ErrorMessageCode>();

                // Only the first matching error is kept, and later unknown tee time errors are
                // dropped by the filter below: [A unknown, B, C unknown, D] becomes [A, B, D].
                var unknownErrorCode = errors?.FirstOrDefault(x => CheckoutModuleExceptionUtil.IsUnknownTeeTimeErrorCode(x.Code));
                if (unknownErrorCode != null)
                {
                    unknownErrorCode.Message = GetErrorMessageFunc?.Invoke(unknownErrorCode);
                    filteredList.Add(unknownErrorCode);
                }

                filteredList.AddRange(errors.Where(x => !CheckoutModuleExceptionUtil.IsUnknownTeeTimeErrorCode(x.Code)));
                return filteredList;
            }
            catch
            {
                return default(IList<ErrorMessageCode>);
            }
        }

        /// <summary>
        /// Text that FormatMoney shows when there is no amount; it is a public static field, so
        /// changing it changes the empty price for every caller.
        /// </summary>
        public static string EmptyPrice = "-";

        /// <summary>
        /// Whether the price details rows of the invoice are shown; the invoice rows read it to
        /// point their chevron.
        /// </summary>
        public static bool IsPriceDetailsExpanded { get; set; }

        /// <summary>
        /// Shows cents only when the amount has a fraction, in the current culture's currency
        /// format: 12.50 is above its floor of 12 and takes {0:C}, while 12 equals its floor and
        /// takes {0:C0}. Negative amounts follow the same rule, since -12.5 is above its floor of
        /// -13.
        /// </summary>
        public static string FormatMoney(decimal? amount)
        {
            if (!amount.HasValue)
                return EmptyPrice;

            if (amount > Math.Floor(amount.Value))
            {
                return string.Format("{0:C}", amount);
            }

            return string.Format("{0:C0}", amount);
        }

        /// <summary>
        /// Delegates to the INorsaNexGeneralProvider registered in the service locator; that
        /// provider must be registered first.
        /// </summary>
        public static void SetPurchaseVipUi(IPurchaseVipView view, VIP.VipProductType productType, VIP.VipProduct vipProduct, decimal? productPrice, EstimatedSavings estimatedSavings)
        {
            var service = Cylera.Mobile.Services.IoC.ServiceLocator.Get<INorsaNexGeneralProvider>();
            service.SetPurchaseVipUi(view, productType, vipProduct, productPrice, estimatedSavings);
        }

        public static void SetVoxUi(ICheckoutExtraItemView view)
        {
            view.BodyText = TeeTimeCheckoutFlowResource.VoxYesElection;
            view.PolicyText = TeeTimeCheckoutFlowResource.VoxViewPolicy;
        }

        /// <summary>
        /// Split payment picks the split pay wording, but a TopGolf range replaces either choice
        /// with the reservation wording.
        /// </summary>
        public static string GetPurchaseActionText(bool isSplitPayment = false, GolfRange golfRange = GolfRange.None)
        {
            var purchaseActionText = isSplitPayment ? TeeTimeCheckoutFlowResource.PurchaseTeeTimeSplitPayAction : TeeTimeCheckoutFlowResource.PurchaseTeeTimeAction;
            if (IsGolfRangeTopGolf(golfRange))
            {
                purchaseActionText = TeeTimeCheckoutFlowResource.MakeReservation;
            }
            return purchaseActionText;
        }
        /// <summary>
        /// Item1 of the computed pair is passed as UpdatePrice's first argument and the cell style
        /// as its second.
        /// </summary>
        public static void SetInvoiceUi(ILabelPriceView view, int index, string currencyCode, TeeTimeCheckoutInvoicePaymentBill bill, IList<CartProduct> cartProducts = null, FeaturedProductsOrder featuredProductsOrder = null)
        {
            var attributes = SetInvoiceUiGetAttributes(view, index, currencyCode, bill, cartProducts, featuredProductsOrder);
            view.UpdatePrice(attributes.Item1, attributes.Item2);
        }
        /// <summary>
        /// Walks the invoice rows in a fixed order and subtracts one from index for each row passed
        /// over, so index 0 always means the current row. The order is green fees, membership,
        /// fees, one row per cart product, tax, donation, discounts, grand total, credit, gift
        /// card, due at course, due, scheduled payment note and prepaid notice. Green fees, fees,
        /// grand total and due are always counted; the others only when their condition holds. For
        /// example, with no membership and two cart products, index 3 passes green fees and fees
        /// and lands on cartProducts[1].
        /// </summary>
        private static Tuple<bool, CellStyleType> SetInvoiceUiGetAttributes(ILabelPriceView view, int index, string currencyCode, TeeTimeCheckoutInvoicePaymentBill bill, IList<CartProduct> cartProducts = null, FeaturedProductsOrder featuredProductsOrder = null)
        {
            var defaultReturn = new Tuple<bool, CellStyleType>(true, CellStyleType.Standard);

            // Views can be reused between rows, so these fields are cleared first. Each row sets
            // Label and Price itself, and an index past the last row leaves them as they were.
            view.SubTextStart = string.Empty;
            view.SubTextBottom = string.Empty;
            view.SectionTitle = string.Empty;
            view.TopSeparatorVisible = false;
            view.BottomSeparatorVisible = false;
            view.UseFullWidthView = false;

            // bill is read here without a null check, so it must not be null even though later
            // lines use bill?.
            var playerCount = bill.GolferCount;
            // This local shadows the static FormatMoney, so every price in this method goes
            // through FormatMoneyUtil with the currency code and never shows EmptyPrice.
            Func<decimal, string> FormatMoney = amount => FormatMoneyUtil.Format(currencyCode, amount);

            if (index == 0) //Green Fees
            {
                string unitPrice = FormatMoney(bill.GreenFeesSinglePlayer);
                if (IsGolfRangeTopGolf(bill.GolfRange))
                {
                    // TopGolf shows a per-player reservation fee sized by the group, with a
                    // missing GroupSize counted as 1; other ranges show the per-player price for
                    // the golfer count.
                    var groupSize = bill.GroupSize ?? 1;
                    view.Label = TeeTimeCheckoutFlowResource.ReservationFee;
                    view.SubTextBottom = string.Format(TeeTimeCheckoutFlowResource.PerPlayerText(groupSize));
                }
                else
                {
                    view.Label = TeeTimeCheckoutFlowResource.GreenFees;
                    view.SubTextBottom = string.Format(TeeTimeCheckoutFlowResource.PerPlayerPriceText(playerCount, unitPrice));
                }
                view.Price = FormatMoney(bill.GreenFeesTotal);
                view.SectionTitle = TeeTimeCheckoutFlowResource.SummarySectionText;
                return defaultReturn;
            }
            index--;

            // The membership row exists only when a membership is being bought, and it then takes
            // the next index.
            if (bill?.IsPurchasingMembership == true) //Membership
            {
                if (index == 0)
                {
                    string membershipDescription = bill?.MembershipProductData?.ShortDescriptionText;
                    string membershipSubDescription = bill?.MembershipProductData?.ShortSubDescriptionText;
                    // A blank short description falls back to the VIP invoice label; the sub
                    // description is used as it is, even when null.
                    membershipDescription = string.IsNullOrWhiteSpace(bill?.MembershipProductData?.ShortDescriptionText) ? TeeTimeCheckoutFlowResource.VipInvoiceLabel : membershipDescription;
                    
                    view.Label = membershipDescription;
                    view.SubTextBottom = membershipSubDescription;
                    view.Price = FormatMoney(bill?.MembershipProductData?.ProductOriginalSubTotal ?? default(decimal));
                    return defaultReturn;
                }
                index--;
            }

            // Sums the bill's original fee amounts and the featured order's fee amounts, with each
            // missing list counting as 0: fees of 2.00 and 3.50 plus a featured fee of 1.00 give
            // 6.50.
            decimal feesTotal = 0 + (bill?.Fees?.Sum(x => x.Original) ?? 0) + (featuredProductsOrder?.Fees?.Sum(x => x.Amount) ?? 0);

            if (index == 0) //Fees
            {
                // The fee's own text is used only when the bill has exactly one fee and there is
                // no featured order; otherwise the row shows the generic additional fees label.
                view.Label = bill?.Fees?.Count == 1 && featuredProductsOrder == null ? bill?.Fees?[0].DisplayText : TeeTimeCheckoutFlowResource.AdditionalFees;
                view.Price = FormatMoney(feesTotal);
                return defaultReturn;
            }
            index--;

            // Cart products take indexes 0 to count-1 here, and a null list takes none.
            var cartProductsCount = cartProducts?.Count ?? 0;
            if (index < cartProductsCount) //Cart Products
            {
                var cartProduct = cartProducts[index];
                // A quantity above one is appended to the name, and the price is the unit price
                // times the quantity: TagPrice 5 with Quantity 3 gives "Name (x3)" at 15.
                view.Label = cartProduct.Name + (cartProduct.Quantity > 1 ? $" (x{cartProduct.Quantity})" : "");
                view.Price = FormatMoney(cartProduct.TagPrice * cartProduct.Quantity);
                return defaultReturn;
            }
            index -= cartProductsCount;

            // The tax row exists unless the resource flag hides estimated taxes; its amount adds
            // the featured order's taxes to the bill's.
            if (!TeeTimeCheckoutFlowResource.HideEstimatedTaxes) //Sales Tax
            {
                if (index == 0)
                {
                    view.Label = TeeTimeCheckoutFlowResource.TaxLabel;
                    view.Price = FormatMoney(bill.EstimatedTaxes + (featuredProductsOrder?.TotalTaxes ?? 0));
                    return defaultReturn;
                }
                index--;
            }

            // Donation, discounts, credit and gift card rows appear only for amounts above zero.
            if (bill.DonationAmount > decimal.Zero) //Donation
            {
                if (index == 0)
                {
                    view.Label = TeeTimeCheckoutFlowResource.CharitableDonation;
                    view.Price = FormatMoney(bill.DonationAmount);
                    return defaultReturn;
                }
                index--;
            }

            if (bill?.TotalDiscounts > decimal.Zero) //Total Discounts
            {
                if (index == 0)
                {
                    view.Label = TeeTimeCheckoutFlowResource.TotalDiscounts;
                    view.SubTextBottom = string.Format(TeeTimeCheckoutFlowResource.TotalDiscountSubText(bill));
                    view.Price = FormatMoney(bill.TotalDiscounts);
                    // Discount, credit, gift card, scheduled payment and prepaid rows return false
                    // as the first value; all other rows return true.
                    return new Tuple<bool, CellStyleType>(false, CellStyleType.Standard);
                }
                index--;
            }

            // The grand total row is always present and adds the featured order's grand total; it
            // is drawn bold between separators.
            if (index == 0) // GrandTotal
            {
                view.Label = TeeTimeCheckoutFlowResource.GrandTotal;
                view.Price = FormatMoney(bill.GrandTotal + (featuredProductsOrder?.GrandTotal ?? 0));
                view.TopSeparatorVisible = true;
                view.BottomSeparatorVisible = true;
                if (TeeTimeCheckoutFlowResource.ShowTotalPriceDisclaimer)
                {
                    view.SubTextBottom = TeeTimeCheckoutFlowResource.TotalPriceDisclaimerText;
                }
                return new Tuple<bool, CellStyleType>(true, CellStyleType.StandartBoldText);
            }
            index--;

            if (bill?.AccountCreditApplied > decimal.Zero) //Credit
            {
                if (index == 0)
                {
                    view.Label = TeeTimeCheckoutFlowResource.Credit;
                    view.Price = FormatMoney(bill.AccountCreditApplied);
                    return new Tuple<bool, CellStyleType>(false, CellStyleType.Standard);
                }
                index--;
            }

            if (bill?.GiftCardApplied > decimal.Zero) //GiftCard
            {
                if (index == 0)
                {
                    view.Label = TeeTimeCheckoutFlowResource.GiftCard;
                    view.Price = FormatMoney(bill.GiftCardApplied);
                    return new Tuple<bool, CellStyleType>(false, CellStyleType.Standard);
                }
                index--;
            }

            if (bill.ShowDueAtCourse) //DueAtCourse
            {
                if (index == 0)
                {
                    view.Label = TeeTimeCheckoutFlowResource.DueAtCourse;
                    view.Price = FormatMoney(bill.DueAtCourse);
                    return defaultReturn;
                }
                index--;
            }

            if (index == 0) // Due
            {
                // The due row is always present. It reads Due for a scheduled payment and Due Now
                // otherwise, and adds the featured order's grand total to DueNow.
                view.Label = bill.IsScheduledPayment ? TeeTimeCheckoutFlowResource.Due : TeeTimeCheckoutFlowResource.DueNow;
                view.Price = FormatMoney(bill.DueNow + (featuredProductsOrder?.GrandTotal ?? 0));
                return new Tuple<bool, CellStyleType>(true, CellStyleType.StandartBoldText);
            }
            index--;

            if (bill?.ShowScheduledPaymentItem == true)
            {
                if (index == 0)
                {
                    // Without a scheduled date, the note says the payment comes before the tee
                    // time. With a date, it shows the short month, the day and a 12-hour time in
                    // the current culture.
                    var timeDescription = "before your tee time";
                    if (bill?.ScheduledPaymentDate != null)
                    {
                        var schedulePaymentDateTime = bill.ScheduledPaymentDate.Value;
                        timeDescription = schedulePaymentDateTime.ToString("MMM d") + " at " + schedulePaymentDateTime.ToString("h:mm tt");
                    }
                    // This row is a note only, so Label and Price are cleared and just the sub
                    // text shows.
                    view.Label = null;
                    view.Price = null;
                    view.SubTextBottom = string.Format(TeeTimeCheckoutFlowResource.DelayedPaymentSubTextFormat, timeDescription);
                    return new Tuple<bool, CellStyleType>(false, CellStyleType.Standard);
                }
                index--;
            }

            // The prepaid notice is the last row, so it is checked only at index 0 and takes no
            // further index.
            if (bill.ShowPrepaidRequired && index == 0) //IsPrepaidRequired
            {
                view.Label = TeeTimeCheckoutFlowResource.CourseRequiresPrepaidTeeTimes;
                view.Price = string.Empty;
                view.UseFullWidthView = true;

                return new Tuple<bool, CellStyleType>(false, CellStyleType.WhiteTextColorSmallTextSizePrimaryBackgroundColor);
            }

            // An index beyond the last row falls through to the default pair.
            return defaultReturn;
        }

        /// <summary>
        /// The invoice row at index as an item for the price details list: the same rows, in the
        /// same order, as SetInvoiceUi, so DisplayCount counts them. The grand total row expands
        /// the price details when a callback is given, the donation row takes the charity's
        /// colours, and with a confirmation the due row reads as paid with the card used.
        /// </summary>
        public static PriceDetailsInvoiceUiItems GetInvoiceUiItems(int index, string currencyCode, TeeTimeCheckoutInvoicePaymentBill bill, Action onPriceDetailsExpanded = null, Charity charity = null, ReservationConfirmation confirmation = null, IList<IAmountCharged> payments = null)
        {
            // The shared mapping fills a LabelPriceRow, which is then turned into the list item.
            // No cart products or featured order are passed, so those rows and their added amounts
            // never appear here.
            var row = new LabelPriceRow();
            var attributes = SetInvoiceUiGetAttributes(row, index, currencyCode, bill);
            var items = row.ToUiItems(attributes.Item1, attributes.Item2);
            items.IsFirstItem = index == 0;
            // DisplayCount must match the number of rows the mapping gives for this bill;
            // otherwise no item is flagged as last.
            items.IsLastItem = index == bill.DisplayCount - 1;

            // The grand total row is found by comparing its label text, and it becomes collapsible
            // only when a callback is supplied.
            if (onPriceDetailsExpanded != null && row.Label == TeeTimeCheckoutFlowResource.GrandTotal)
            {
                items.IsCollapsableCell = true;
                items.OnPriceDetailsExpanded = onPriceDetailsExpanded;
            }

            if (row.Label == TeeTimeCheckoutFlowResource.CharitableDonation)
            {
                items.Charity = charity;
            }

            if (confirmation != null && bill.IsDueOrPaidIndex(index))
            {
                // Trim drops the space left when the paid info text is empty.
                items.Label = $"{bill.GetDueOrPaidCopy()} {ReservationDetailUiUtil.GetPaidInfoText(bill, confirmation, payments)}".Trim();
            }

            return items;
        }

        /// <summary>
        /// Matches TopGolf and TopGolfBucket only; IsGolfRangeJalleVia matches these two plus three
        /// more ranges.
        /// </summary>
        public static bool IsGolfRangeTopGolf(GolfRange golfRange)
        {
            return golfRange == GolfRange.TopGolf || golfRange == GolfRange.TopGolfBucket;
        }
        /// <summary>
        /// The TopGolf venues, which sell bay times rather than tee times.
        /// </summary>
        public static bool IsGolfRangeJalleVia(GolfRange golfRange)
        {
            return IsGolfRangeTopGolf(golfRange) || golfRange == GolfRange.SingleTopGolfRange
                || golfRange == GolfRange.TopgolfFallsChurch || golfRange == GolfRange.TopgolfMediaCity;
        }
        /// <summary>
        /// Starts from the select payment state and clears the action text for credit card,
        /// MasterPass and Apple Pay options. Any other option keeps the select text and the None
        /// payment type. A selection is required when no option is chosen or the chosen card is
        /// expired.
        /// </summary>
        public static void BindManagePaymentUi(IPaymentMethodView view, CyleRa.Checkout.Model.PayOption.PaymentOptionBase SelectedPaymentOption, bool showPaymentMethodLabel = false)
        {
            string ActionText = TeeTimeCheckoutFlowResource.SelectPaymentMethod;
            view.ActionKey = CheckoutActionKey.SelectPayment;
            bool IsPaymentSelectRequired = SelectedPaymentOption == null;
            string SubTextTop = TeeTimeCheckoutFlowResource.CheckoutPaymentMethodSubTextTop(SelectedPaymentOption);
            string SubTextBottom = TeeTimeCheckoutFlowResource.CheckoutPaymentMethodSubTextBottom(SelectedPaymentOption);
            var PaymentType = CheckoutPaymentType.None;
            if (SelectedPaymentOption is CyleRa.Checkout.Model.PayOption.CreditCardPaymentOption)
            {
                ActionText = string.Empty;
                PaymentType = CheckoutPaymentType.CreditCard;
                IsPaymentSelectRequired = IsPaymentSelectRequired || (SelectedPaymentOption as CyleRa.Checkout.Model.PayOption.CreditCardPaymentOption).IsExpired();
            }
            else if (SelectedPaymentOption is MasterPassPaymentOption)
            {
                ActionText = string.Empty;
                PaymentType = CheckoutPaymentType.MasterPass;
            }
            else if (SelectedPaymentOption is ApplePayPaymentOption)
            {
                ActionText = string.Empty;
                PaymentType = CheckoutPaymentType.ApplePay;
            }

            // With the label flag set, an option that cleared the action text shows
            // CheckoutActionKey.PaymentMethod instead.
            if (showPaymentMethodLabel && string.IsNullOrWhiteSpace(ActionText)) ActionText = CheckoutActionKey.PaymentMethod;
            view.ActionText = ActionText;
            view.SubTextTop = SubTextTop;
            view.SubTextBottom = SubTextBottom;
            view.PaymentType = PaymentType;
            view.IsPaymentSelectRequired = IsPaymentSelectRequired;
        }

        /// <summary>
        /// Maps index onto up to three rows: account credit and gift card, each only when
        /// applicable, then the promo code row. With credit not applicable and gift card
        /// applicable, index 1 passes the gift card row and lands on promo code. An index beyond
        /// these leaves the view with only SubText cleared.
        /// </summary>
        public static void BindPaymentActionUi(IPaymentActionView view, int index, string currencyCode, bool isAccountCreditApplicable, decimal accountCreditApplied, bool isGiftCardApplicable, decimal giftCardApplied, int promoCodeCount, decimal dueNow)
        {
            view.SubText = string.Empty;

            if (isAccountCreditApplicable)
            {
                if (index == 0)
                {
                    view.ActionText = TeeTimeCheckoutFlowResource.Credit;
                    view.SubText = PaymentManagerResource.PaymentOptionApplied(currencyCode, accountCreditApplied);
                    view.ActionKey = CheckoutActionKey.AccountCreditPayment;
                    return;
                }
                index--;
            }

            if (isGiftCardApplicable)
            {
                if (index == 0)
                {
                    view.ActionText = TeeTimeCheckoutFlowResource.GiftCard;
                    view.SubText = PaymentManagerResource.PaymentOptionApplied(currencyCode, giftCardApplied);
                    view.ActionKey = CheckoutActionKey.GiftCardPayment;
                    return;
                }
                index--;
            }

            if (index == 0)
            {
                view.ActionText = TeeTimeCheckoutFlowResource.AddPromoCodeOption(promoCodeCount);
                view.ActionKey = dueNow <= decimal.Zero ? CheckoutActionKey.TotalDueIsZero : CheckoutActionKey.AddPromoCode;
            }
            else
                index--;
        }

        public static void SetPromoCodeUi(IPromoCodeRemoveView view, int index, List<string> promoCodes)
        {
            // A null list, or an index at or past its end, gives an empty code. The index must not
            // be negative, since Count > index would then hold and the indexer would throw.
            var data = promoCodes?.Count > index ? promoCodes[index] : string.Empty;
            view.PromoCode = data;
        }

        /// <summary>
        /// Shows the loyalty points row: applied mode once points are redeemed, apply mode with the
        /// allowed discount otherwise. The toggle handler is set once however often this runs.
        /// </summary>
        public static void SetLoyaltyPointsUi(this ILoyaltyPointsView view, Loyalty loyalty, LoyaltyRedemptionDetail redemptionDetail, string currencyCode, Action<bool> toggleLoyaltyPoints, bool isLoading = false)
        {
            // Removing the handler before adding it keeps one subscription for this delegate when
            // the view is bound again; removing a handler that was never added does nothing.
            view.ToggleLoyaltyPointsAction -= toggleLoyaltyPoints;
            view.ToggleLoyaltyPointsAction += toggleLoyaltyPoints;

            if (redemptionDetail?.RedemptionPointsApplied > 0)
            {
                // Points left are the available total minus the points applied, with a missing
                // loyalty counting as 0: 500 available and 200 applied shows 300.
                var remaining = (loyalty?.TotalPointsAvailable ?? 0) - redemptionDetail.RedemptionPointsApplied.Value;
                var applied = string.Format(TeeTimeCheckoutFlowResource.LoyaltyAppliedText, FormatMoneyUtil.Format(currencyCode, redemptionDetail.RedemptionAmountApplied ?? 0));
                view.SetAppliedUI(applied, string.Format(TeeTimeCheckoutFlowResource.LoyaltyPointsText, remaining));
            }
            else
            {
                // Before any points are redeemed, the row offers the allowed discount and shows
                // all available points.
                var save = string.Format(TeeTimeCheckoutFlowResource.LoyaltySaveText, FormatMoneyUtil.Format(currencyCode, loyalty?.AllowedLoyaltyDiscountAmount ?? 0));
                view.SetApplyUI(TeeTimeCheckoutFlowResource.LoyaltyApplyText, string.Format(TeeTimeCheckoutFlowResource.LoyaltyPointsText, loyalty?.TotalPointsAvailable ?? 0), save);
            }
        }
    }
}
