/*
 * Data contracts for requesting and presenting a tee time invoice. TeeTimeInvoiceRequest carries
 * the facility, the main, guest and alternate rates with their counts, promo codes and partner
 * details. TeeTimeOffer and TeeTimeOfferExpiration identify an offer by id and a UTC expiry,
 * TeeTimePriceSummary pairs before- and after-discount prices for one player count, and
 * TeeTimeRateOverride wraps a greens fee override.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;


namespace CyleRa.Checkout.Model.Invoice
{
	[DataContract]
	public class TeeTimeInvoiceRequest
	{
		[DataMember]
		public int FacilityId { get; set; }

		[DataMember]
		public long RateId { get; set; }

		/// <summary>
		/// Nullable, unlike RateId, so the request can be sent without it.
		/// </summary>
		[DataMember]
		public long? AlternateRateId { get; set; }

		[DataMember]
		public decimal? GuestRate { get; set; }

		[DataMember]
		public decimal? AlternateRate { get; set; }

		[DataMember]
		public int MainRateCount { get; set; }

		[DataMember]
		public int GuestRateCount { get; set; }

		[DataMember]
		public int AlternateRateCount { get; set; }

		[DataMember]
		public bool Extend { get; set; }

		[DataMember]
		public bool Verify { get; set; }

		[DataMember]
		public bool IsIOS { get; set; }

        [DataMember]
		public bool IsGuest { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public List<string> PromoCodes { get; set; }

        /// <summary>
        /// A single string, unlike PromoCodes, which is a list.
        /// </summary>
        [DataMember]
        public string ProductPriceIds { get; set; }

        [DataMember]
        public List<GolfPartnerDetails> Partners { get; set; }
    }

    [DataContract]
	public class TeeTimeOffer
	{
		[DataMember]
		public Discount DiscountsApplied { get; set; }

		/// <summary>
		/// The wire name's casing differs from the property, so the property can be renamed but the
		/// Name must stay as it is.
		/// </summary>
		[DataMember(Name = "ExpirationDateUTC")]
		public System.DateTime ExpirationDateUtc { get; set; }

		[DataMember(Name = "OfferID")]
		public long OfferId { get; set; }

		/// <summary>
		/// Same mapping as in TeeTimeInvoice: an int on the wire, cast through byte to PlayerRule
		/// on read.
		/// </summary>
		[DataMember(Name = "PlayerRule")]
		private int PlayerRuleInt
		{
			get => (int)PlayerRule;
			set => PlayerRule = (Mobile.Models.Enumerations.PlayerRule)(byte)value;
		}

		public Mobile.Models.Enumerations.PlayerRule PlayerRule { get; set; }

		[DataMember(Name = "TeeTimeRateID")]
		public long TeeTimeRateId { get; set; }
	}

    [DataContract]
    public class TeeTimeOfferExpiration
    {
        /// <summary>
        /// Uses the same wire names as TeeTimeOffer, so both shapes match on offer id and expiry.
        /// </summary>
        [DataMember(Name = "OfferID")]
        public long OfferId { get; set; }

        [DataMember(Name = "ExpirationDateUTC")]
        public System.DateTime ExpirationDateUtc { get; set; }
    }

	[DataContract]
	public class TeeTimePriceSummary
	{
		[DataMember]
		public int NumberOfPlayers { get; set; }

		[DataMember]
		public TeeTimePrice Pricing { get; set; }

		[DataMember]
		public TeeTimePrice PreDiscountPricing { get; set; }
	}

	[DataContract]
	public class TeeTimeRateOverride
	{
		[DataMember]
		public GreensFeeOverride GreensFeeOverride { get; set; }
	}
}
