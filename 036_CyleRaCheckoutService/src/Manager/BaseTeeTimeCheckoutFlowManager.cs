/*
 * Builds the shared tee-time checkout data by filling in rate tags and a facility summary from
 * remote services, and reports loading state to subclasses through the abstract OnLoadingChange
 * hook. The constructor points the data's IsAuthenticated delegate at the account manager.
 * UpdateRateTagsAsync and UpdateFacilityAsync each return early when their data is already
 * present. Otherwise they set their querying flag, fetch, then clear the flag. Exceptions go to
 * OnNonUiException rather than propagating, so callers can await these methods without a try
 * block.
 */
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service.Manager
{
	public abstract class BaseTeeTimeCheckoutFlowManager
	{
		private readonly TeeTimeCheckoutData _checkoutData;
		protected readonly IAccountManager _accountManager;
		private readonly CyleRaRateTagService _rateTagService;
		private readonly ICyleRaFacilityService _facilityService;

		protected abstract void OnLoadingChange();

		protected BaseTeeTimeCheckoutFlowManager(
			TeeTimeCheckoutData checkoutData,
			IAccountManager accountManager,
			CyleRaRateTagService rateTagService,
			ICyleRaFacilityService facilityService)
		{
			_checkoutData = checkoutData;
			_accountManager = accountManager;
			_rateTagService = rateTagService;
			_facilityService = facilityService;
			// A delegate rather than a stored bool, so the checkout data sees the current sign-in
			// state each time it asks.
			_checkoutData.IsAuthenticated = () => _accountManager.IsAuthenticated();
		}

		public TeeTimeCheckoutData CheckoutData => _checkoutData;

		protected virtual void OnNonUiException(Exception e) { }

		protected string EmailAddress
		{
			get
			{
				var email = _accountManager.IsAuthenticated()
					? _accountManager.EmailAddress
					: _checkoutData.GuestEmailAddress;
				// An empty address is treated like a missing one, so a guest who entered "" yields
				// null.
				return email?.Length > 0 ? email : null;
			}
		}

		private bool _isQueryingRateTags;
		public bool IsQueryingRateTags
		{
			get => _isQueryingRateTags;
			// Every assignment calls OnLoadingChange, even when the value does not change.
			set
			{
				_isQueryingRateTags = value;
				OnLoadingChange();
			}
		}
		protected virtual async Task UpdateRateTagsAsync(
			IEnumerable<string> rateTagCodes,
			TeeTimeRateTransportationType? transportation)
		{
			// Any non-empty existing list skips the whole query, including the check-in tag step
			// below.
			if (CheckoutData.RateTags?.Count > 0)
			{
				return;
			}

			IsQueryingRateTags = true;
			try
			{
				var rateTagsTask = RateTagsUtil.ToRateTagsAsync(_rateTagService, rateTagCodes?.ToArray(), transportation);
				var facilityDetailTask = _facilityService.GetFacilityDetailAsync(CheckoutData.FacilityId, true);

				// Both requests run concurrently. If either fails, the await rethrows and the
				// catch below handles it, leaving RateTags unassigned.
				await Task.WhenAll(rateTagsTask, facilityDetailTask);

				var rateTags = rateTagsTask.Result;
				var facilityDetail = facilityDetailTask.Result;

				CheckoutData.RateTags = rateTags?.ToList();

				// A facility tag with code "SP" causes an extra rate tag titled "Mobile Check-In"
				// to be appended after the service tags.
				var hasCheckIn = facilityDetail.FacilityTags
					.Where(x => x.FacilityTagCode.Equals("SP"))
					.FirstOrDefault();

				if (hasCheckIn != null)
				{
					if (CheckoutData.RateTags == null)
					{
						CheckoutData.RateTags = new List<RateTag>();
					}

					var checkInTag = new RateTag()
					{
						Title = "Mobile Check-In",
					};

					CheckoutData.RateTags.Add(checkInTag);
				}
			}
			catch (Exception e)
			{
				OnNonUiException(e);
			}

			// Placed after the catch, which swallows the exception, so the flag is cleared on both
			// success and failure.
			IsQueryingRateTags = false;
		}

		protected virtual void AddMobileCheckInTag()
		{

		}

		private bool _isQueryingFacility;
		public bool IsQueryingFacility
		{
			get => _isQueryingFacility;
			set
			{
				_isQueryingFacility = value;
				OnLoadingChange();
			}
		}

		protected virtual bool IsFacilitySummaryQueryNecessary(FacilitySummary summary)
		{
			// A refresh is needed when there is no summary or when either coordinate is
			// effectively zero. For example, latitude 0.0 with any longitude triggers a query.
			return summary == null || Math.Abs(summary.Latitude) < double.Epsilon || Math.Abs(summary.Longitude) < double.Epsilon;
		}

		protected virtual async Task UpdateFacilityAsync()
		{
			if (!IsFacilitySummaryQueryNecessary(CheckoutData.Facility))
			{
				return;
			}

			IsQueryingFacility = true;
			try
			{
				var facility = await _facilityService.GetFacilityDetailAsync(CheckoutData.FacilityId, true);
				// A null detail still produces a summary, with a null name and default numbers.
				CheckoutData.Facility = new FacilitySummary
				{
					GolfRange = facility?.GolfRange ?? default,
					FacilityName = facility?.Name,
					Latitude = facility?.Latitude ?? default,
					Longitude = facility?.Longitude ?? default,
					ReviewCount = facility?.RatingSummary?.Value.TotalReviewCount ?? default,
					ReviewAverage = facility?.RatingSummary?.Value.AverageRating,
					TimeZoneOffset = facility?.TimeZoneOffset ?? 0,
					Address = facility?.Address,
				};
			}
			catch (Exception e)
			{
				OnNonUiException(e);
			}

			IsQueryingFacility = false;
		}

		
		public virtual void EnsureValidSplitPaymentState() {
			if (CheckoutData == null) {
				return;
			}

			// The &= can only switch split payment off: it stays on only when it is both on and
			// enabled.
			CheckoutData.IsSplitPaymentOn &= CheckoutData.IsSplitPaymentEnabled;
		}
	}
}
