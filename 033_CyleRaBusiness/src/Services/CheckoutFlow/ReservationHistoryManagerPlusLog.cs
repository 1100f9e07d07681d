/*
 * Reservation history manager that asks SmartPlay services whether pay check-in applies to a
 * reservation. It first looks up the facility's first vendor ID, then uses that ID to fetch the
 * check-in status and the course settings. The check-in status result is stored in
 * AllPlayersAreCheckedIn. ShouldShowPayCheckInBtnAsync refreshes that stored value, and
 * GetAllPlayersAreCheckedInAsync reuses it once it is set. Background exceptions are logged with
 * class and method names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Providers.Refit.Refit;
using CyleRa.Business.Service;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Mobile.Service.TeeTimeRateTag;

namespace CyleRa.Business.Services.CheckoutFlow
{
    public class ReservationHistoryManagerPlusLog : ReservationHistoryManager
    {
        public ReservationHistoryManagerPlusLog(
            IAuthenticationService authenticationService,
            ICyleRaReservationConfirmationService reservationService,
            CyleRaRateTagService rateTagService,
            IVipAccountManager vipAccountManager) : base(
            authenticationService, 
            reservationService, 
            rateTagService, 
            vipAccountManager
        )
        {
        }

        protected override void OnNonUiException(Exception ex)
        {
            ExceptionService.LogException(ex, nameof(ReservationHistoryManagerPlusLog), nameof(OnNonUiException));
        }

        /// <summary>
        /// Null until the first status lookup. After that it holds the last result for this
        /// instance, whichever reservation that lookup was for.
        /// </summary>
        protected virtual bool? AllPlayersAreCheckedIn { get; set; }

        public override async Task<bool> GetAllPlayersAreCheckedInAsync(ReservationConfirmationDetail detail)
        {
            // A stored value is returned without a network call; the status is fetched only when
            // nothing is stored yet.
            var allCheckedIn = AllPlayersAreCheckedIn;
            if (allCheckedIn.HasValue)
            {
                return allCheckedIn.Value;
            }

            var success = await SetAllPlayersAreCheckedIn(detail);
            return success;
        }

        protected virtual async Task<bool> SetAllPlayersAreCheckedIn(ReservationConfirmationDetail detail, string vendorID = null)
        {
            // Callers that already have the vendor ID pass it in to skip a second lookup.
            if (vendorID == null)
            {
                vendorID = await GetVendorIDAsync((long)detail.Facility.ID);
            }

            // An empty or whitespace vendor ID means there is no check-in data. This includes the
            // empty string GetVendorIDAsync returns when no vendor exists. The method returns
            // false and leaves the stored value unchanged.
            if (string.IsNullOrWhiteSpace(vendorID))
            {
                return false;
            }

            var smartPlayService = Locator.Get<ISmartPlayCheckInProviderRefit>();
            var request = new BookingInfoRequest
            {
                FacilityId = detail.Facility.ID.ToString(),
                ReservationId = detail.ReservationID.ToString()
            };

            var response = await smartPlayService.GetReservationCheckInStatusAsync(request, vendorID);

            // Example: 4 players with 4 checked in gives 0, so true; with 3 checked in it gives 1,
            // so false. More check-ins than players also counts as all checked in.
            AllPlayersAreCheckedIn = response.TotalNumberOfPlayers - response.NumberOfPlayersCheckedIn <= 0;

            return AllPlayersAreCheckedIn ?? true;
        }

        public override async Task<bool> ShouldShowPayCheckInBtnAsync(ReservationConfirmationDetail detail)
        {
            // The base rules must allow the button first; only then are the SmartPlay calls made.
            var shouldShow = await base.ShouldShowPayCheckInBtnAsync(detail);
            if (!shouldShow)
            {
                return false;
            }

            int facilityId = detail.Facility.ID;

            // Any exception in these steps makes the method return false.
            try
            {
                if (detail?.Status == ReservationStatus.Cancelled)
                {
                    return false;
                }

                var vendorId = await GetVendorIDAsync(facilityId);
                if (string.IsNullOrWhiteSpace(vendorId))
                {
                    return false;
                }

                // Refreshes the stored check-in result, so the impression check below and later
                // GetAllPlayersAreCheckedInAsync calls see current data.
                await SetAllPlayersAreCheckedIn(detail, vendorId);

                var bookingService = Locator.Get<ISmartPlayVendorService>();
                var response = await bookingService.GetCourseSettingsAsync(vendorId, facilityId);
                if (response.EnablePayCheckIn)
                {
                    // The impression is logged only when pay check-in is enabled and some players
                    // have not checked in yet.
                    if(AllPlayersAreCheckedIn == false)
                        AppAnalytics.LogReservationDetailSmartPlayCheckIn(
                        AppAnalytics.ReservationDetailSmartPlayCheckInStep.Impression,
                        detail);
                }

                return response?.EnablePayCheckIn == true;
            }
            catch
            {
            }

            return false;
        }

        public override async Task<string> GetVendorIDAsync(long facilityID)
        {
            var vendorService = Locator.Get<ISmartPlayVendorService>();

            // The handler is attached only for the duration of this lookup.
            vendorService.Error += VendorErrorEventHandler;

            var response = await vendorService.GetVendorIdByFacilityId(facilityID);
            // Any null link in the response chain is treated as an empty vendor list.
            var vendors = response?.FacilityVendors?.Value?.Vendors ?? new List<FacilityVendor>();

            vendorService.Error -= VendorErrorEventHandler;

            if (vendors.Count == 0)
            {
                return string.Empty;
            }

            // When several vendors are returned, only the first one is used.
            return vendors[0].VendorId;
        }

        protected static void VendorErrorEventHandler(object sender, Exception e)
        {
        }
    }
}
