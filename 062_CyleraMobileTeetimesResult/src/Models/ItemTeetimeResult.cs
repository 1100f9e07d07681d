/*
 * Tee-time result row carrying the facility id, rate name and price details, availability counts,
 * hole flags and a nested Rates list of the same type. ItemAlternateTeetimeResult also keeps the
 * TeeTimeRate it was built from.
 */
using System;
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Models.Enumerations;

namespace Cylera.Mobile.TeetimesResult.Models
{
    public class ItemTeetimeResult : ItemResult
    {
		#region Constructor

		public ItemTeetimeResult(string id, long facilityId, Action<ItemResult> click) : base(id, click) {			
			this.FacilityId = facilityId;			
		}

        #endregion

        public long FacilityId { get; set; }

        public PlayerRule PlayerRule { get; set; }

		public string PlayerRuleFormatted { get; set; }

	    public bool IsHotDeal { get; set; }
		
        public string RateName { get; set; }
        
        public string Details { get; set; }

        /// <summary>
        /// Hour without a leading zero, minutes and the current culture's AM/PM designator, so
        /// 07:05 shows as 7:05 AM in an English culture.
        /// </summary>
        public string TimeFormated => $"{Time:h:mm tt}";

        public DateTime Time { get; set; }

        public decimal PriceValue { get; set; }

        public string PriceFormatted { get; set; }

		public string CurrencyCode { get; set; }

	    public int Available { get; set; }

        /// <summary>
        /// Zero or a negative Available count means sold out.
        /// </summary>
        public bool IsSoldOut => Available <= 0;

	    public int Sold { get; set; }

        public bool ShowGPBadge { get; set; } = false;

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string MarketingLabel { get; set; } = string.Empty;

        public List<ItemTeetimeResult> Rates { get; set; }

        public string MinPriceFormatted { get; set; }

        public TeeTimeRateTransportationType TransportationType { get; set; }

	    public string PlayerRuleShortFormatted { get; set; }

	    public bool HasNineHoles { get; set; }

        public bool HasEighteenHoles { get; set; }
	}

	public class ItemAlternateTeetimeResult : ItemTeetimeResult
	{
		/// <summary>
		/// Set once by the constructor and writable only by this class or its subclasses.
		/// </summary>
		public TeeTimeRate MainRate { get; protected set; }

		public ItemAlternateTeetimeResult(TeeTimeRate rate, string id, long facilityId, Action<ItemResult> click) : base(id, facilityId, click) {
			this.MainRate = rate;
		}
	}
}
