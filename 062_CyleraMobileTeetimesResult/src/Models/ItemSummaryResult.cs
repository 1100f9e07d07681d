/*
 * Summary row for a course in tee-time results, combining course details, price and currency
 * values, badge and deal flags, and the callbacks a view uses for rate selection, busy state and
 * errors. The positions of "am" and "pm" in DateRangeFormatted are found lazily through the
 * AllIndexesOf extension and cached in a protected field.
 */
using System;
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Utils;

namespace Cylera.Mobile.TeetimesResult.Models
{
    public class ItemSummaryResult : ItemResult
    {
        #region Fields        

	    /// <summary>
	    /// Cache behind IndexesOfDateRangeAmPm, null until first computed.
	    /// </summary>
	    protected IEnumerable<int> indexesOfDateRangeAmPm;

        #endregion

        #region Properties

	    public bool IsFeatured { get; set; }

	    public bool IsTopPick { get; set; }

	    public bool IsHotDeal { get; set; }

		public bool IsSmartPlay { get; set; }

	    public bool HasPromotedCampaign { get; set; }

        public string CourseName { get; set; }

        public string Address { get; set; }

        public string ShortAddress { get; set; }

        public int? PromoCount { get; set; }

	    public string DateRangeFormatted { get; set; }

        public IEnumerable<int> IndexesOfDateRangeAmPm
        {
            get
            {
                // Runs on first read and yields all "am" positions, then all "pm" positions,
                // ignoring case, so "8am - 2pm" gives 1 then 7. If DateRangeFormatted is null, the
                // result stays null and the lookup is retried on the next read. Once a value is
                // cached, later changes to DateRangeFormatted are not reflected.
                return indexesOfDateRangeAmPm ?? (indexesOfDateRangeAmPm = DateRangeFormatted?.AllIndexesOf("am", "pm"));
            }
        }

	    public string PriceRangeFormatted { get; set; }

        public float Distance { get; set; }

        public decimal AverageRatings { get; set; }

        public int ReviewCount { get; set; }

        public string ImagePath { get; set; }

        public byte? Par { get; set; }

        public byte? Holes { get; set; }

        public short? Yardage { get; set; }

        public int? Slope { get; set; }

        public decimal? Rating { get; set; }

        public float Latitude { get; set; }

        public float Longitude { get; set; }

		public string CurrencyCode { get; set; }

		public string CurrencySymbol { get; set; }

		public bool IsSymbolOrientedToRight { get; set; }

		public decimal MinPriceValue { get; set; }

		public decimal MaxPriceValue { get; set; }

		public decimal MinPriceMainCurrencyValue { get; set; }

		public double MinPriceFractionalCurrencyValue { get; set; }
		public string MinPriceFractionalString
		{
			get
			{
				// Whole values below 10 get a leading zero, so 5 gives "05" while 25 stays "25".
				return MinPriceFractionalCurrencyValue > 9 ? $"{MinPriceFractionalCurrencyValue}" : $"0{MinPriceFractionalCurrencyValue}";
			}
		}
        public string BadgeImageUrl { get; set; }
        public bool IsGPBadgeVisible
        {
            // Visible only when BadgeImageUrl holds non-whitespace text.
            get { return !string.IsNullOrWhiteSpace(BadgeImageUrl); }
        }
        #endregion

		#region Actions

		public virtual Action<ItemTeetimeResult> ShowMultipleRateItemAction { get; set; }

		public virtual Action<bool> IsBusyAction { get; set; }

		public virtual Action<ItemTeetimeResult> OnTeetimeSelectedAction { get; set; }
		
		public virtual Action<RollTeeTime> OnRollTeeTimeSelectedAction { get; set; }
		
		public virtual Action<Exception, string> OnErrorAction { get; set; }

        
        public ItemSummaryResult(string id, Action<ItemResult> click) : base(id, click)
		{
		}

		public object StyledDate { get; set; }

	    public bool IsPrivate { get; set; }

        public int? Height { get; set; } = null;

        public IList<FacilityTag> Tags { get; set; }

        #endregion
    }
}
