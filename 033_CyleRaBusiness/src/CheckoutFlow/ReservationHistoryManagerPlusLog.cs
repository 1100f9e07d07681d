/*
 * Extends the reservation history manager with exception logging, a check-in status lookup, vendor
 * resolution and cached check-in instructions. A facility's vendor ID comes from the vendor
 * service, which returns the first vendor listed. That ID drives the check-in status request,
 * whose result is stored in AllPlayersAreCheckedIn. The pay-check-in button decision refreshes
 * that stored flag before reading course settings. Check-in instructions for all facilities are
 * fetched in one call, kept in the local machine blob cache for five minutes, and looked up per
 * facility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using CyleRa.Model;

namespace CyleRa.Business.CheckoutFlow
{
    public class ReservationHistoryManagerPlusLog : ReservationHistoryManager
    {
        /// <summary>
        /// The local machine cache persists across instances of this class, so the five-minute
        /// instruction cache is shared by every manager.
        /// </summary>
        protected readonly IBlobCache _cache = BlobCache.LocalMachine;
        protected readonly Services.CourseAppsApi.ICourseAppsApiRefit _courseAppsApi;
        const string CheckInInstructionsCacheKey = "ReservationHistory.CheckInInstructions";
        const int CheckInInstructionsCacheExpirationInMinutes = 5;

        public ReservationHistoryManagerPlusLog(
            IAuthenticationService authenticationService, ICyleRaReservationConfirmationService reservationService,
            CyleRaRateTagService rateTagService, IVipAccountManager vipAccountManager,
            Services.CourseAppsApi.ICourseAppsApiRefit courseAppsApiRefit)
            : base(authenticationService, reservationService, rateTagService, vipAccountManager)
        {
            this._courseAppsApi = courseAppsApiRefit ?? throw new ArgumentNullException(nameof(courseAppsApiRefit));
        }

        protected override void OnNonUiException(Exception ex)
        {
            ExceptionService.LogException(ex, "ReservationHistoryManagerPlusLog",
                nameof(OnNonUiException));
        }

        /// <summary>
        /// This is null until a check-in lookup runs. After that, GetAllPlayersAreCheckedInAsync
        /// returns the stored value without a new request, even for a different reservation detail.
        /// </summary>
        protected virtual bool? AllPlayersAreCheckedIn { get; set; }

        public override async Task<bool> GetAllPlayersAreCheckedInAsync(ReservationConfirmationDetail detail)
        {
            if (AllPlayersAreCheckedIn is {} allPlayersAreCheckedIn)
                return allPlayersAreCheckedIn;

            return await SetAllPlayersAreCheckedIn(detail);
        }

        protected virtual async Task<bool> SetAllPlayersAreCheckedIn(ReservationConfirmationDetail detail, string vendorID = null)
        {
            // Callers that already hold the vendor ID pass it in to skip a second vendor lookup. A
            // blank ID means the facility has no vendor, and the result is false.
            vendorID ??= await this.GetVendorIDAsync(detail.Facility.ID);
            if (string.IsNullOrWhiteSpace(vendorID))
            {
                return false;
            }

            var checkInProvider = Locator.Get<Cylera.Smart.Play.Providers.Refit.Refit.ISmartPlayCheckInProviderRefit>();
            var bookingInfoRequest = new Cylera.Smart.Play.Model.DataContracts.BookingInfoRequest
            {
                FacilityId = detail.Facility.ID.ToString(),
                ReservationId = detail.ReservationID.ToString()
            };
            
            var bookingInfo = await checkInProvider.GetReservationCheckInStatusAsync(bookingInfoRequest, vendorID);
            // Example: 4 players with 3 checked in leaves 1, so the result is false. With 4 of 4
            // checked in, the difference is 0 and the result is true.
            AllPlayersAreCheckedIn = ((bookingInfo.TotalNumberOfPlayers - bookingInfo.NumberOfPlayersCheckedIn) <= 0);
            // The flag was just given a non-null value, so the true fallback is not reached here.
            return AllPlayersAreCheckedIn ?? true;
        }

        public override async Task<bool> ShouldShowPayCheckInBtnAsync(ReservationConfirmationDetail detail)
        {
            // Base rules can veto first, and in that case no vendor or settings request is made.
            if (!await base.ShouldShowPayCheckInBtnAsync(detail))
            {
                return false;
            }

            var facilityID = detail.Facility.ID;

            try
            {
                string vendorID = await GetVendorIDAsync(facilityID);
                if (string.IsNullOrWhiteSpace(vendorID))
                {
                    return false;
                }
                // Refreshes the stored flag, so later GetAllPlayersAreCheckedInAsync calls return
                // this lookup's result.
                await SetAllPlayersAreCheckedIn(detail, vendorID);

                var apiProvider = Locator.Get<Cylera.Smart.Play.Model.Services.Vendor.ISmartPlayVendorService>();
                var courseSettings = await apiProvider.GetCourseSettingsAsync(vendorID, facilityID);

                // The analytics impression is logged only when pay check-in is enabled and some
                // players are still not checked in.
                if (courseSettings.EnablePayCheckIn && AllPlayersAreCheckedIn == false)
                {
                    AppAnalytics.LogReservationDetailSmartPlayCheckIn(AppAnalytics.ReservationDetailSmartPlayCheckInStep.Impression, detail);
                }

                return courseSettings?.EnablePayCheckIn ?? false;
            }
            catch (Exception ex)
            {
                // A failure in the vendor, check-in or settings calls is written to the console,
                // and the button stays hidden.
                System.Console.WriteLine($"[DEBUG] Exception! MSG:{ex.Message}\n{ex.StackTrace}");
            }

            return false;
        }

        public override async Task<string> GetVendorIDAsync(long facilityID)
        {
            var vendorService = Locator.Get<Cylera.Smart.Play.Model.Services.Vendor.ISmartPlayVendorService>();
            // The handler is attached for this one lookup and detached afterwards, so repeated
            // calls do not keep adding handlers.
            vendorService.Error += VendorErrorEventHandler;
            var facilityVendorDetail = await vendorService.GetVendorIdByFacilityId(facilityID);
            // A null at any level of the response counts as no vendors, and the method returns an
            // empty string.
            var vendorList = facilityVendorDetail?.FacilityVendors?.Value?.Vendors ?? new List<Cylera.Smart.Play.Model.DataContracts.FacilityVendor>();
            vendorService.Error -= VendorErrorEventHandler;

            if (vendorList.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                // Only the first vendor is used when a facility lists several.
                return vendorList[0].VendorId;
            }
        }

        protected static void VendorErrorEventHandler(object sender, Exception e)
        {
            System.Console.WriteLine($"[DEBUG] VendorService Exception: {e.Message}\n{e.StackTrace}");
        }

        protected override List<int> GetFacilitiesFilter()
        {
            // Returns null when no facility IDs are configured.
            return CyleraConfigConstant.FacilityIds?.ToList();
        }

        public override async Task<string> GetCheckInInstructions(int facilityId)
        {
            var checkInInstructionsDictionary = string.Empty;
            try
            {
                var checkInInstructions = new Dictionary<int, string>();

                try
                {
                    // A cache hit returns the whole dictionary, and no API call is made.
                    checkInInstructions = await _cache.GetObject<Dictionary<int, string>>(CheckInInstructionsCacheKey);
                }
                catch (KeyNotFoundException)
                {
                    var checkInInstructionsFromApi = await _courseAppsApi.GetCheckInInstructions(CyleraConfigConstant.ApplicationId);

                    foreach (var checkInInstruction in checkInInstructionsFromApi)
                    {
                        // A missing facility ID becomes key 0 and a null instruction becomes an
                        // empty string. A duplicate facility ID makes Add throw; the outer catch
                        // logs it and nothing is cached.
                        checkInInstructions.Add(checkInInstruction.FacilityId.GetValueOrDefault(), checkInInstruction.CheckInInstructions ?? string.Empty);
                    }

                    await _cache.InsertObject(CheckInInstructionsCacheKey, checkInInstructions, TimeSpan.FromMinutes(CheckInInstructionsCacheExpirationInMinutes));
                }

                // TryGetValue sets the result to null for an unlisted facility, while the error
                // path returns an empty string.
                checkInInstructions.TryGetValue(facilityId, out checkInInstructionsDictionary);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, "ReservationHistoryManagerPlusLog", nameof(GetCheckInInstructions));
            }

            return checkInInstructionsDictionary;
        }
    }
}
