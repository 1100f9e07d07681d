/*
 * Holds the amounts of a tee-time invoice for display as a list of rows, with helpers that count
 * the rows and find the tax row and the due-or-paid row. DisplayCount, IsTaxIndex and
 * IsDueOrPaidIndex depend on the same row layout, so adding or reordering a row means updating all
 * three. Scheduled-payment state comes from the estimated charge date compared with the local
 * current time.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Checkout.Service.Model
{
	public class TeeTimeCheckoutInvoicePaymentBill
	{
		public static int ScheduledPaymentLeadTimeHours { get; set; } = 2; 

		public readonly decimal GreenFeesSinglePlayer;
		public int GolferCount;
		public int? GroupSize;
		public int GroupSizeLimit;
		public GolfRange GolfRange;
		public readonly decimal GreenFeesTotal;
		public MembershipProductDataBill MembershipProductData { get; protected set; }
		public readonly IList<ItemPrice> Fees;
		public readonly decimal EstimatedTaxes;
		public readonly IEnumerable<Discount> ExplicitDiscounts;
		public readonly decimal TotalDiscounts;
		public readonly decimal GrandTotal;
		public readonly decimal AccountCreditApplied;
		public readonly decimal GiftCardApplied;
		public readonly decimal DueAtCourse;
		public readonly decimal DueNow;
		public readonly bool ShowPrepaidRequired;
		public readonly decimal DonationAmount;
		public readonly DateTime? PlayDate;
		public readonly DateTime? EstimatedChargeDate;
		public readonly bool IsScheduledPayment;
		public readonly bool showScheduledPaymentDescription;

		public bool IsPurchasingMembership => MembershipProductData != null;
		/// <summary>
		/// The charge date is converted to local time so it compares correctly with DateTime.Now.
		/// </summary>
		public DateTime? ScheduledPaymentDate => EstimatedChargeDate?.ToLocalTime();
		/// <summary>
		/// A missing charge date falls back to MinValue and so counts as expired.
		/// </summary>
		public bool ScheduledPaymentDateExpired => (ScheduledPaymentDate ?? DateTime.MinValue) < DateTime.Now;
		public bool ShowScheduledPaymentItem => showScheduledPaymentDescription &&
												IsScheduledPayment &&
												!ScheduledPaymentDateExpired;

		/// <summary>
		/// Non-range bookings always show the row; golf ranges show it only when something is due
		/// at the course.
		/// </summary>
		public bool ShowDueAtCourse =>
			!CheckoutUiUtil.IsGolfRangeJalleVia(GolfRange) ||
			(CheckoutUiUtil.IsGolfRangeJalleVia(GolfRange) && DueAtCourse > 0m);

		public TeeTimeCheckoutInvoicePaymentBill(
			decimal greenFeesSinglePlayer,
			int golferCount,
			int? groupSize,
			int groupSizeLimit,
			GolfRange golfRange,
			decimal greenFeesTotal,
			MembershipProductDataBill membershipProductData,
			IList<ItemPrice> fees,
			decimal estimatedTaxes,
			IEnumerable<Discount> explicitDiscounts,
			decimal totalDiscounts,
			decimal grandTotal,
			decimal accountCreditApplied,
			decimal giftCardApplied,
			decimal dueAtCourse,
			decimal dueNow,
			bool showPrepaidRequired,
			decimal donation,
			DateTime? playDate,
			DateTime? estimatedChargeDate,
			bool showSchedulePaymentDescription,
			bool isSchedulePayment=false)
		{
			GreenFeesSinglePlayer = greenFeesSinglePlayer;
			GolferCount = golferCount;
			GroupSize = groupSize;
			GroupSizeLimit = groupSizeLimit;
			GolfRange = golfRange;
			GreenFeesTotal = greenFeesTotal;
			MembershipProductData = membershipProductData;
			// FilterFees removes entries from the list passed in, so the caller's list is changed
			// too.
			Fees = FilterFees(fees, golfRange);
			EstimatedTaxes = estimatedTaxes;
			ExplicitDiscounts = explicitDiscounts;
			TotalDiscounts = totalDiscounts;
			GrandTotal = grandTotal;
			AccountCreditApplied = accountCreditApplied;
			GiftCardApplied = giftCardApplied;
			DueAtCourse = dueAtCourse;
			ShowPrepaidRequired = showPrepaidRequired;
			DueNow = dueNow;
			DonationAmount = donation;
			PlayDate = playDate;
			EstimatedChargeDate = estimatedChargeDate;
			IsScheduledPayment = isSchedulePayment;
			this.showScheduledPaymentDescription = showSchedulePaymentDescription;
		}

		protected IList<ItemPrice> FilterFees(IList<ItemPrice> fees, GolfRange golfRange)
		{
			// For golf ranges, suppress the Range Fee from displaying when its original value is 0

			if (fees != null && CheckoutUiUtil.IsGolfRangeJalleVia(golfRange))
			{
				// Loops over a copy because removing from the list while enumerating it would
				// throw.
				foreach (var fee in new List<ItemPrice>(fees))
				{
					if (fee.Type == InvoiceFeeType.RangeFee && fee.Original == 0m)
					{
						fees.Remove(fee);
					}
				}
			}

			return fees;
		}

		public int DisplayCount
		{
			get
			{
				// Starts from a base row count in the resource and adds one for each optional row
				// that will be shown.
				var count = TeeTimeCheckoutFlowResource.RowCountCheckoutInvoice;
				++count; //Green Fees
				if (ShowDueAtCourse) ++count; // Due At Course
				if (IsPurchasingMembership) ++count; // Membership
				if (TotalDiscounts > 0) ++count; // Discounts
				if (AccountCreditApplied > 0m) ++count; // Account Credit
				if (GiftCardApplied > 0m) ++count; // Gift Card
				if (DonationAmount > 0m) ++count; // Donation
				if (ShowScheduledPaymentItem) ++count; // Payment Scheduled Note
				if (ShowPrepaidRequired) ++count; // Prepaid Term
				return count;
			}
		}

		public bool IsTaxIndex(int index)
		{
			if (TeeTimeCheckoutFlowResource.HideEstimatedTaxes)
			{
				return false;
			}

			// The tax row follows green fees, the optional membership row and one row per fee.
			// With a membership and two fees it is index 1 + 1 + 2 = 4.
			var offset = 1; // Green Fees
			offset += IsPurchasingMembership ? 1 : 0;
			offset += Fees?.Count ?? 0;
			return index == offset;
		}

		/// <summary>
		/// Determines if an index provided by a consumer is that of the Due Now or Paid item.
		/// This particular row is the second to last item when given a ScheduledPaymentItem
		/// but the last item otherwise, shifted by the additional offset.
		/// </summary>
		public bool IsDueOrPaidIndex(int index, int additionalOffset=0)
		{
			// The due row is last, or second to last when the scheduled-payment note follows it.
			// With DisplayCount 8 it is index 6 with the note and 7 without, plus
			// additionalOffset.
			var offset = ShowScheduledPaymentItem ? 1 : 0;
			return index == (DisplayCount - 1 - offset) + additionalOffset;
		}

		public string GetDueOrPaidCopy()
		{
			// Reads as paid once the scheduled charge date has passed or when there is none.
			return ScheduledPaymentDateExpired ?
				ReservationHistoryDetailResource.Paid:
				TeeTimeCheckoutFlowResource.Due;
		}
	}
}
