/*
 * Extends the tee-time checkout bill with per-player green-fee prices for guest and alternate
 * players, plus head counts for members, guests and alternates. The constructor passes every
 * shared bill value, including totals, fees, discounts, amounts due and dates, unchanged to the
 * base constructor. It keeps only the five extra values itself, as readonly fields that are set
 * once and cannot change afterwards.
 */
using System;
using System.Collections.Generic;

using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Business.CheckoutFlow
{
    public class CourseAppCheckoutInvoicePaymentBill : TeeTimeCheckoutInvoicePaymentBill
    {
        /// <summary>
        /// The greeen fees price w/o member and alternate for single player (1 player only)
        /// </summary>
        public readonly decimal? GuestGreenFeesSinglePlayer;


        /// <summary>
        /// The greeen fees price w/o member and guest for single player (1 player only)
        /// </summary>
        public readonly decimal? AlternateGreenFeesSinglePlayer;

        /// <summary>
        /// Total member count
        /// </summary>
        public readonly int MemberCount;

        /// <summary>
        /// Total guest count
        /// </summary>
        public readonly int GuestCount;

        /// <summary>
        /// Total alternate count
        /// </summary>
        public readonly int AlternateCount;

        public CourseAppCheckoutInvoicePaymentBill(decimal greenFeesSinglePlayer, decimal ? guestGreenFeesSinglePlayer, decimal? alternateGreenFeesSinglePlayer
            , int golferCount, int memberCount, int guestCount, int alternateCount
            , int? groupSize, int groupSizeLimit, GolfRange golfRange, decimal greenFeesTotal, Checkout.Service.Model.MembershipProductDataBill membershipProductData
            , IList<ItemPrice> fees    , decimal estimatedTaxes, IEnumerable<Discount> explicitDiscounts, decimal totalDiscounts, decimal grandTotal
            , decimal accountCreditApplied, decimal giftCardApplied, decimal dueAtCourse, decimal dueNow, bool showPrepaidRequired, decimal donation
            , DateTime ? playDate, DateTime ? estimatedChargeDate, bool showSchedulePaymentDescription, bool isSchedulePayment = false
            ):base(greenFeesSinglePlayer, golferCount, groupSize, groupSizeLimit, golfRange, greenFeesTotal, membershipProductData
                  , fees, estimatedTaxes, explicitDiscounts, totalDiscounts, grandTotal, accountCreditApplied, giftCardApplied
                  , dueAtCourse, dueNow, showPrepaidRequired, donation
                  , playDate, estimatedChargeDate, showSchedulePaymentDescription, isSchedulePayment
                  )
        {
            // The guest and alternate prices may be null, and null is stored as given. The three
            // counts are not checked against golferCount or against each other, so callers must
            // keep them consistent.
            GuestGreenFeesSinglePlayer = guestGreenFeesSinglePlayer;
            AlternateGreenFeesSinglePlayer = alternateGreenFeesSinglePlayer;
            MemberCount = memberCount; ;
            GuestCount = guestCount; ;
            AlternateCount = alternateCount;
        }



    }
}
