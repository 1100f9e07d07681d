/*
 * Describes a priced tee time reservation as a data contract that extends OrderInvoice. It covers
 * the facility and time, the rate, promo code input and results, player and hole rules, policy
 * items, and several pricing views: per player count, due online, due at course, and before and
 * after discount. Beyond its plain properties, it splits the applied promo code string into codes,
 * maps the serialized player rule integer to PlayerRule, and derives a transportation type from a
 * string. Price groups the Money totals that PreDiscountPricing and Pricing use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Models.Enumerations;
using Money = CyleRa.Mobile.Models.DataContracts.Money;

namespace CyleRa.Checkout.Model.Invoice
{
    [DebuggerDisplay("{" + nameof(DebuggerDisplay) + ",nq}")]
    [DataContract]
    public class TeeTimeInvoice : OrderInvoice
    {
        /// <summary>
        /// For Date and BookingRule
        /// </summary>
        [DataMember]
        public int FacilityID { get; set; }

        /// <summary>
        /// Combined FacilityFlags bits; this class sets and reads them separately from the
        /// IsScheduledPaymentEnabled bool below.
        /// </summary>
        [DataMember]
        public FacilityFlags FacilityFlags { get; set; }

        [DataMember]
        public DateTime Time { get; set; }

        [DataMember] // Date and Time
        public DateTime? EstimatedChargeDate { get; set; }

        //
        // Chargeable
        //
        [DataMember]
        public long TeeTimeRateID { get; set; }

        [DataMember]
        public string RateName { get; set; }

        //
        // Payable
        //

        
        [DataMember]
        public string PromoCodeApplied { get; set; }

        //
        // Receipt
        //

        [DataMember]
        public int PlayerCount { get; set; }

        [DataMember]
        public int GroupSizeLimit { get; set; }

        [DataMember]
        public Money TotalReservationPrice { get; set; }

        [DataMember]
        public bool TransactionFeeWaived { get; set; }

        /// <summary>
        /// An array here, while TeeTimeOffer carries a single Discount.
        /// </summary>
        [DataMember]
        public Discount[] DiscountsApplied { get; set; }

        [DataMember]
        public string TeeTimeNotes { get; set; }

        [DataMember]
        public string TermsAndConditions { get; set; }

        [DataMember]
        public IList<PromoCodeResult> PromoCodeResults { get; set; }

        [DataMember]
        public string PromoCodeSuccessMessage { get; set; }

        /// <summary>
        /// Carries PlayerRule on the wire as an int under the name "PlayerRule". On read, the value
        /// is cast to byte first, so in an unchecked context 257 becomes 1.
        /// </summary>
        [DataMember(Name = "PlayerRule")]
        private int PlayerRuleInt
        {
            get => (int) PlayerRule;
            set => PlayerRule = (PlayerRule) (byte) value;
        }

        /// <summary>
        /// Has no DataMember, so contract serializers handle it only through PlayerRuleInt.
        /// </summary>
        public PlayerRule PlayerRule { get; set; }

        /// <summary>
        /// Number of holes a player can/must play
        /// </summary>
        [DataMember]
        public int HoleCount { get; set; }

        [DataMember]
        public string[] RateTagCodes { get; set; }

        /// <summary>
        /// Used for retrieving tooltip for Prepurchase Special Requirement
        /// </summary>
        [DataMember]
        public PolicyItem[] PolicyItems { get; set; }

        [DataMember]
        public bool IsHotDeal { get; set; }

        /// <summary>
        /// Supported payment plan payment options
        /// </summary>
        [DataMember]
        public bool IsScheduledPaymentEnabled { get; set; }
        
        [DataMember]
        public bool IsSplitReservationEnabled { get; set; }

        /// <summary>
        /// Reservation group details
        /// </summary>
        [DataMember]
        public ReservationGroup ReservationGroup { get; set; }

        [DataMember]
        public string RestrictedRateMessage { get; set; }

        /// <summary>
        /// Nullable, so an unset value can be told apart from false.
        /// </summary>
        [DataMember]
        public bool? IsRateRestricted { get; set; }

        //
        // PricingSummary
        //

        /// <summary>
        /// Price summary for each player count for a tee time
        /// </summary>
        [DataMember]
        public TeeTimePriceSummary[] PricingByNumberOfPlayers { get; set; }

        [DataMember]
        public TeeTimeOffer TeeTimeOffer { get; set; }

        /// <summary>
        /// Trims PromoCodeApplied, splits it on "|", and drops blank parts. For example, " A| |B "
        /// gives ["A", "B"], while "A | B" gives "A " and " B" because inner parts are not trimmed.
        /// A null or blank input gives an empty list.
        /// </summary>
        public IList<string> SplitPromoCodes()
        {
            var promoCode = string.IsNullOrWhiteSpace(PromoCodeApplied) ? "" : PromoCodeApplied.Trim();
            return Regex.Split(promoCode, @"\|")?
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ToList() ?? new List<string>();
        }

        /// <summary>
        /// A string here, not the CurrencyCode enum.
        /// </summary>
        [DataMember] public string CurrencyCode { get; set; }

        /// <summary>
        /// Amounts due at course
        /// </summary>
        [DataMember] public ItemSummaryPrice DueAtCourse { get; set; }

        /// <summary>
        /// Amounts due online
        /// </summary>
        [DataMember] public ItemSummaryPrice DueOnline { get;  set; }

        /// <summary>
        /// Amount totaled
        /// </summary>
        [DataMember] public ItemSummaryPrice TotalDue { get; set; }

        /// <summary>
        /// Total pricing before discount is applied
        /// </summary>
        [DataMember] public Price PreDiscountPricing { get; set; }

        /// <summary>
        /// Total pricing after discount is applied
        /// </summary>
        [DataMember] public Price Pricing { get; set; }

        /// <summary>
        /// Serialized under the name "Transportation"; the property name can change only if this
        /// Name stays the same.
        /// </summary>
        [DataMember(Name = "Transportation")]
        public string TransportationString { get; set; }

        /// <summary>
        /// Recomputed from TransportationString on every read and kept off the wire by
        /// IgnoreDataMember.
        /// </summary>
        [IgnoreDataMember]
        public TeeTimeRateTransportationType TransportationType => TransportationString.GetTransportationType();

        /// <summary>
        /// Has no DataMember on a DataContract type, so contract serializers leave it out.
        /// </summary>
        public List<Charity> Charities { get; set; }

        public override string ToString()
        {
            // When PromoCodeResults is null, the count field prints as blank padding.
            return $"TeeTimeInvoice -> PromoCodeResults: {PromoCodeResults?.Count,-3} | PromoCodeApplied: {PromoCodeApplied}";
        }

        private string DebuggerDisplay => this.ToString();
    }

    /// <summary>
    /// Money totals for one pricing view; the invoice holds one copy before discount and one after.
    /// </summary>
    [DataContract]
    public class Price
    {
        [DataMember]
        public Money GreensFees { get; set; }

        [DataMember]
        public Money DueOnline { get; set; }

        [DataMember]
        public Money DueAtCourse { get; set; }

        [DataMember]
        public Money TaxesAndFees { get; set; }

        [DataMember]
        public Money SalesTaxTotal { get; set; }

        [DataMember]
        public Money TransactionFeesTotal { get; set; }

        [DataMember]
        public Money Ipo { get; set; }

        [DataMember]
        public Money TotalDue { get; set; }
    }
}
