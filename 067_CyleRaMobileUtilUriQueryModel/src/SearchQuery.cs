/*
 * Represents a search request read from a URI: location, party size, hole count, price, date, a
 * half-hour time window, view, sort tokens and free-text queries. A nested Builder collects the
 * raw values, with some setters trimming, decoding or range-checking as they go. Build hands every
 * value to the constructor, which clamps or replaces out-of-range values so each built query is
 * self-consistent. The Constrain methods read the builder state, so they act only on values set
 * before they are called. SearchQueryConst supplies the defaults, the limits and the closed set of
 * accepted sort tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyleRa.Mobile.Util.UriQuery.Model
{
	public class SearchQuery : UriQuery
	{
		public bool HotDealsOnly { get; protected set; }
		public string FacilityId { get; protected set; }
		public double Latitude { get; protected set; }
		public double Longitude { get; protected set; }
		public int Radius { get; protected set; }
		public int PlayerCount { get; protected set; }
		public int HoleCountCode { get; protected set; }
		public int PriceMin { get; protected set; }
		public int PriceMax { get; protected set; }
		public DateTime Date { get; protected set; }
		public int TimeMinCode { get; protected set; }
		public int TimeMaxCode { get; protected set; }
		public string PromoCode { get; protected set; }
		public string View { get; protected set; }
		public ISet<string> Sort { get; protected set; }
		public string Query { get; protected set; }
		public string MobileQuery { get; protected set; }
		public bool PrivateCoursesOnly { get; protected set; }
		public bool PromotedCampaignsOnly { get; protected set; }

		/// <summary>
		/// Bad values are replaced, not rejected: a radius of 0 or below becomes 25, a player count
		/// above 4 or below 0 becomes 0, a hole code other than 0, 1 or 2 becomes 0, and a missing
		/// date becomes today.
		/// </summary>
		protected SearchQuery(string source, bool hotDealsOnly, string facilityId, double latitude, double longitude, int radius, int playerCount, int holeCountCode, int priceMin, int priceMax, DateTime? date, int timeMinCode, int timeMaxCode, string promoCode, string view, ISet<string> sort, string query, string mobileQuery, bool privateCoursesOnly, bool promotedCampaignsOnly = false) : base(source)
		{
			this.HotDealsOnly = hotDealsOnly;
			this.PrivateCoursesOnly = privateCoursesOnly;
			this.FacilityId = Trim(facilityId);

			this.PromotedCampaignsOnly = promotedCampaignsOnly;

			this.Latitude = latitude;
			this.Longitude = longitude;

			this.Radius = radius > 0 ? radius : SearchQueryConst.RADIUS_DEFAULT;

			if (playerCount > SearchQueryConst.PLAYER_COUNT_MAX)
			{
				playerCount = 0;
			}

			this.PlayerCount = Math.Max(playerCount, 0);

			if (holeCountCode != SearchQueryConst.HOLE_COUNT_CODE_ALL && holeCountCode != SearchQueryConst.HOLE_COUNT_CODE_9 && holeCountCode != SearchQueryConst.HOLE_COUNT_CODE_18)
			{
				holeCountCode = 0;
			}

			this.HoleCountCode = holeCountCode;

			this.PriceMin = Math.Max(priceMin, 0);
			// PriceMax is checked against the raw priceMin, so a minimum of 50 with a maximum of
			// 30 stores PriceMax as 0.
			this.PriceMax = priceMax < priceMin ? 0 : priceMax;

			this.Date = date ?? DateTime.Now.Date;

			// Both codes are first clamped to 0..48. A start of 48 would leave no window, so it
			// resets to 0, and an end of 0, or one before the start, widens to 48. Example: start
			// 30 with end 20 gives a window of 30 to 48.
			timeMinCode = this.BoundTimeCode(timeMinCode);
			timeMaxCode = this.BoundTimeCode(timeMaxCode);

			if (timeMinCode == SearchQueryConst.TIME_CODE_MAX)
			{
				timeMinCode = SearchQueryConst.TIME_CODE_MIN;
			}

			if (timeMaxCode < timeMinCode || timeMaxCode == SearchQueryConst.TIME_CODE_MIN)
			{
				timeMaxCode = SearchQueryConst.TIME_CODE_MAX;
			}

			this.TimeMinCode = timeMinCode;
			this.TimeMaxCode = timeMaxCode;

			this.PromoCode = Trim(promoCode);
			this.View = Trim(view, SearchQueryConst.VIEW_LIST);
			// A null sort becomes an empty set, so Sort is never null on a built query. A non-null
			// set is kept by reference.
			this.Sort = sort ?? new HashSet<string>();
			this.Query = Trim(query);
			this.MobileQuery = Trim(mobileQuery);
		}

		/// <summary>
		/// True when a facility is named, or when both coordinates differ from zero by at least
		/// 0.000001. A zero latitude or a zero longitude on its own therefore counts as no
		/// location.
		/// </summary>
		public bool HasLocationFilter() => !IsEmpty(this.FacilityId) || (!this.Equals(this.Latitude, 0.0) && !this.Equals(this.Longitude, 0.0));
		/// <summary>
		/// A start or end filter exists only when the window is narrower than the full day of 0 to
		/// 48.
		/// </summary>
		public bool HasStartTimeFilter() => this.TimeMinCode > SearchQueryConst.TIME_CODE_MIN;
		public bool HasEndTimeFilter() => this.TimeMaxCode < SearchQueryConst.TIME_CODE_MAX;

		public DateTime GetStartTime() => this.GetTimeCodeDate(this.TimeMinCode);
		public DateTime GetEndTime() => this.GetTimeCodeDate(this.TimeMaxCode);

		/// <summary>
		/// Coordinates match within 0.000001 and Sort matches as a set. PromotedCampaignsOnly plays
		/// no part in either Equals or GetHashCode.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}

			if (obj == null || !this.GetType().Equals(obj.GetType()))
			{
				return false;
			}

			SearchQuery other = obj as SearchQuery;

			if (!(
				string.Equals(this.SourceUri, other.SourceUri) &&
				this.HotDealsOnly == other.HotDealsOnly &&
				string.Equals(this.FacilityId, other.FacilityId) &&
				this.Equals(this.Latitude, other.Latitude) &&
				this.Equals(this.Longitude, other.Longitude) &&
				this.Radius == other.Radius &&
				this.PlayerCount == other.PlayerCount &&
				this.HoleCountCode == other.HoleCountCode &&
				this.PriceMin == other.PriceMin &&
				this.PriceMax == other.PriceMax &&
				this.Date == other.Date &&
				this.TimeMinCode == other.TimeMinCode &&
				this.TimeMaxCode == other.TimeMaxCode &&
				string.Equals(this.PromoCode, other.PromoCode) &&
				string.Equals(this.View, other.View) &&
				(this.Sort == other.Sort || (this.Sort != null && other.Sort != null && this.Sort.SetEquals(other.Sort))) &&
				string.Equals(this.Query, other.Query) &&
				string.Equals(this.MobileQuery, other.MobileQuery) &&
				this.PrivateCoursesOnly == other.PrivateCoursesOnly
				)) // don't add non-enumerable fields to equality
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			int hash = (this.SourceUri ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.HotDealsOnly ? 1 : 0);
			hash = (31 * hash) + (this.FacilityId ?? string.Empty).GetHashCode();
			// Coordinates hash by their exact bit pattern, using the base helper.
			hash = (31 * hash) + this.GetHashCode(this.Latitude);
			hash = (31 * hash) + this.GetHashCode(this.Longitude);
			hash = (31 * hash) + this.Radius;
			hash = (31 * hash) + this.PlayerCount;
			hash = (31 * hash) + this.HoleCountCode;
			hash = (31 * hash) + this.PriceMin;
			hash = (31 * hash) + this.PriceMax;
			hash = (31 * hash) + this.Date.GetHashCode();
			hash = (31 * hash) + this.TimeMinCode;
			hash = (31 * hash) + this.TimeMaxCode;
			hash = (31 * hash) + (this.PromoCode ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.View ?? string.Empty).GetHashCode();
			// Sort is compared and hashed by its tokens, in any order.
			hash = (31 * hash) + (this.Sort?.Aggregate(0, (h, s) => h + (s?.GetHashCode() ?? 0)) ?? 0);
			hash = (31 * hash) + (this.Query ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.MobileQuery ?? string.Empty).GetHashCode();
			hash = (31 * hash) + (this.PrivateCoursesOnly ? 1 : 0);
			return hash;
		}

		/// <summary>
		/// Clamps a code into 0..48, so -3 becomes 0 and 60 becomes 48.
		/// </summary>
		private int BoundTimeCode(int timeCode) => Math.Min(Math.Max(timeCode, SearchQueryConst.TIME_CODE_MIN), SearchQueryConst.TIME_CODE_MAX);

		/// <summary>
		/// Each code is one half-hour step from midnight of Date, and odd codes add 30 minutes.
		/// </summary>
		private DateTime GetTimeCodeDate(int timeCode)
		{
			// Code 27 gives 13:30; code 48 gives midnight at the end of the day.
			int i = timeCode / 2;
			int j = (timeCode % 2) == 1 ? 30 : 0;
			return this.Date.Date.AddHours(i).AddMinutes(j);
		}

		/// <summary>
		/// The fields are set by Initialize, which the base constructor runs through Reset before
		/// any setter. Calling Reset later restores all of them, including an empty sort set and a
		/// null date.
		/// </summary>
		public class Builder : GenericBuilder<SearchQuery>
		{
			protected bool mHotDealsOnly;
			protected bool mPrivateCoursesOnly;
			protected bool mPromotedCampaignsOnly;
			protected string mFacilityId;
			protected double mLatitude;
			protected double mLongitude;
			protected int mRadius;
			protected int mPlayerCount;
			protected int mHoleCountCode;
			protected int mPriceMin;
			protected int mPriceMax;
			protected DateTime? mDate;
			protected int mTimeMinCode;
			protected int mTimeMaxCode;
			protected string mPromoCode;
			protected string mView;
			protected ISet<string> mSort;
			protected string mQuery;
			protected string mMobileQuery;


			public Builder() { }
			public Builder(string sourceUri) : base(sourceUri) { }

			protected override void Initialize()
			{
				base.Initialize();
				this.mHotDealsOnly = false;
				this.mFacilityId = string.Empty;
				this.mLatitude = 0.0;
				this.mLongitude = 0.0;
				this.mRadius = 0;
				this.mPlayerCount = 0;
				this.mHoleCountCode = 0;
				this.mPriceMin = 0;
				this.mPriceMax = 0;
				this.mDate = null;
				this.mTimeMinCode = SearchQueryConst.TIME_CODE_MIN;
				this.mTimeMaxCode = SearchQueryConst.TIME_CODE_MAX;
				this.mPromoCode = string.Empty;
				this.mView = string.Empty;
				this.mSort = new HashSet<string>();
				this.mQuery = string.Empty;
				this.mMobileQuery = string.Empty;
				this.mPrivateCoursesOnly = false;
				this.mPromotedCampaignsOnly = false;
			}

			/// <summary>
			/// Build passes the builder's own sort set, so every query built from one builder
			/// shares that set until SetSort replaces it.
			/// </summary>
			public override SearchQuery Build() => new SearchQuery(this.mSourceUri, this.mHotDealsOnly, this.mFacilityId, this.mLatitude, this.mLongitude, this.mRadius, this.mPlayerCount, this.mHoleCountCode, this.mPriceMin, this.mPriceMax, this.mDate, this.mTimeMinCode, this.mTimeMaxCode, this.mPromoCode, this.mView, this.mSort, this.mQuery, this.mMobileQuery, this.mPrivateCoursesOnly, this.mPromotedCampaignsOnly);

			public SearchQuery.Builder SetHotDealsOnly(bool flag)
			{
				this.mHotDealsOnly = flag;
				return this;
			}

			public SearchQuery.Builder SetFacilityId(string facilityId)
			{
				this.mFacilityId = Trim(facilityId);
				return this;
			}

			public SearchQuery.Builder SetPromotedCampaignsOnly(bool flag)
				{
					this.mPromotedCampaignsOnly = flag;
					return this;
				}

			/// <summary>
			/// Each coordinate is checked on its own. SetLatLon(95, 10) keeps longitude 10 but
			/// stores latitude 0, which leaves HasLocationFilter false unless a facility is also
			/// set.
			/// </summary>
			public SearchQuery.Builder SetLatLon(double latitude, double longitude)
			{
				if (Math.Abs(latitude) > 90.0)
				{
					latitude = 0.0;
				}

				if (Math.Abs(longitude) > 180.0)
				{
					longitude = 0.0;
				}

				this.mLatitude = latitude;
				this.mLongitude = longitude;
				return this;
			}

			public SearchQuery.Builder SetRadius(int radius)
			{
				this.mRadius = radius;
				return this;
			}

			public SearchQuery.Builder SetPlayers(int playerCount)
			{
				this.mPlayerCount = playerCount;
				return this;
			}

			public SearchQuery.Builder SetHoles(int holeCountCode)
			{
				this.mHoleCountCode = holeCountCode;
				return this;
			}

			public SearchQuery.Builder SetPriceRange(int priceMin, int priceMax)
			{
				this.mPriceMin = priceMin;
				this.mPriceMax = priceMax;
				return this;
			}

			public SearchQuery.Builder SetDate(DateTime date)
			{
				this.mDate = date;
				return this;
			}

			public SearchQuery.Builder SetPrivateCoursesOnly(bool privateOnly)
			{
				this.mPrivateCoursesOnly = privateOnly;
				return this;
			}

			/// <summary>
			/// Does nothing while no date is set, so it must follow SetDate. A null bound is
			/// ignored.
			/// </summary>
			public SearchQuery.Builder ConstrainDate(DateTime? minDate, DateTime? maxDate)
			{
				if (this.mDate != null)
				{
					if (minDate != null && this.mDate < minDate)
					{
						this.mDate = minDate;
					}

					if (maxDate != null && this.mDate > maxDate)
					{
						this.mDate = maxDate;
					}
				}

				return this;
			}

			/// <summary>
			/// Acts only when the date equals today's local date. It raises the start code to the
			/// current half-hour slot, so the window starts no earlier than now; at 14:45 the start
			/// rises to at least 29. Run it after SetDate, SetTimeRange and ConstrainDate, since it
			/// reads the results of all three.
			/// </summary>
			public SearchQuery.Builder ConstrainTimeRange()
			{
				if (this.mDate.HasValue && this.mDate.Value.Date == DateTime.Today)
				{
					DateTime now = DateTime.Now;
					int timeMinCodeFloor = GetTimeMinCodeFloor(now);
					this.mTimeMinCode = Math.Max(this.mTimeMinCode, timeMinCodeFloor);

					// If the raised start passes the end, the end reopens to 48 instead of leaving
					// an empty window.
					if (this.mTimeMaxCode < this.mTimeMinCode)
					{
						this.mTimeMaxCode = SearchQueryConst.TIME_CODE_MAX;
					}
				}

				return this;
			}

			public SearchQuery.Builder SetTimeRange(int timeMinCode, int timeMaxCode)
			{
				this.mTimeMinCode = timeMinCode;
				this.mTimeMaxCode = timeMaxCode;
				return this;
			}

			public SearchQuery.Builder SetPromoCode(string promoCode)
			{
				this.mPromoCode = Trim(promoCode);
				return this;
			}

			public SearchQuery.Builder SetView(string view)
			{
				this.mView = Trim(view);
				return this;
			}

			public SearchQuery.Builder SetSort(ISet<string> sort)
			{
				this.mSort = sort;
				return this;
			}

			/// <summary>
			/// Builds the set with GetSortSplit, then replaces any earlier sort set.
			/// </summary>
			public SearchQuery.Builder SetSort(string sort, string delimiterRegex = SearchQueryConst.DEFAULT_SORT_DELIMITER_REGEX)
			{
				ISet<string> set = GetSortSplit(sort, delimiterRegex);
				return this.SetSort(set);
			}

			public SearchQuery.Builder SetQuery(string query)
			{
				// Trimming happens before decoding, and the constructor trims again, so spaces
				// produced by decoding a leading or trailing '+' are removed as well.
				this.mQuery = UnescapeDataString(Trim(query));
				return this;
			}

			public SearchQuery.Builder SetMobileQuery(string mobileQuery)
			{
				this.mMobileQuery = UnescapeDataString(Trim(mobileQuery));
				return this;
			}

			public static int GetTimeMinCodeFloor(DateTime date)
			{
				// Maps a clock time to the slot it falls in: 14:10 gives 28, 14:45 gives 29, and
				// 23:59 gives 47.
				int timeMinCode = (date.Hour * 2) + (date.Minute < 30 ? 0 : 1);
				return timeMinCode;
			}

			public static ISet<string> GetSortSplit(string sort, string delimiterRegex)
			{
				// Trim turns null into an empty string, which splits into one empty token that is
				// then dropped, giving an empty set.
				string[] sAry = Regex.Split(Trim(sort), delimiterRegex);
				HashSet<string> retSet = new HashSet<string>();

				foreach (string s in sAry)
				{
					// Tokens are lowercased and kept only if they appear in SORT_ALL. With the
					// default dot delimiter, "Distance.1.bogus" yields {"distance", "1"}, and
					// repeated tokens collapse into one.
					string sLower = s.ToLower();

					if (SearchQueryConst.SORT_ALL.Contains(sLower))
					{
						retSet.Add(sLower);
					}
				}

				return retSet;
			}
		}
	}

	public static class SearchQueryConst
	{
		public const int RADIUS_DEFAULT = 25;

		public const int TIME_CODE_MIN = 0;
		public const int TIME_CODE_MAX = 48;

		public const int PLAYER_COUNT_MAX = 4;

		public const int HOLE_COUNT_CODE_ALL = 0;
		public const int HOLE_COUNT_CODE_9 = 1;
		public const int HOLE_COUNT_CODE_18 = 2;

		public const string VIEW_LIST = "List";
		public const string VIEW_COURSE = "Course";
		public const string VIEW_MAP = "Map";

		public const string SORT_FACILITY = "facilities";
		public const string SORT_WEIGHT = "weight";
		public const string SORT_NAME = "name";
		public const string SORT_RATING = "rating";
		public const string SORT_DISTANCE = "distance";
		public const string SORT_DATE = "date";
		public const string SORT_GREEN_FEE = "greensfees";
		public const string SORT_ASCENDING = "0";
		public const string SORT_DESCENDING = "1";

		/// <summary>
		/// Filled once by the static constructor. GetSortSplit keeps only the tokens found here.
		/// </summary>
		public static ISet<string> SORT_ALL;

		static SearchQueryConst()
		{
			var set = new HashSet<string>();
			set.Add(SORT_FACILITY);
			set.Add(SORT_WEIGHT);
			set.Add(SORT_NAME);
			set.Add(SORT_RATING);
			set.Add(SORT_DISTANCE);
			set.Add(SORT_DATE);
			set.Add(SORT_GREEN_FEE);
			set.Add(SORT_ASCENDING);
			set.Add(SORT_DESCENDING);
			SORT_ALL = set;
		}

		/// <summary>
		/// This is an escaped dot, so the default delimiter splits on a literal '.' rather than on
		/// any character.
		/// </summary>
		public const string DEFAULT_SORT_DELIMITER_REGEX = "\\.";
	}
}
