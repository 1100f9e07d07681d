/*
 * Builds ad-targeting parameters and passes them to an IAdPreloadManager so an ad unit can be
 * preloaded. The two public extension methods differ only in where the facility ID comes from. The
 * SmartPlay variant reads the active facility from the order service and gives up when there is
 * none. The payments variant accepts a caller-supplied ID that may be null. Both go through the
 * private helper, which adds the facility ID and, when a birth date is known, two age flags. It
 * then calls the manager with the dictionary, logging any failure and returning false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.Business.Util;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Orders;

namespace CyleRa.Business.Advertising
{
    public static class AdDataPreloader
    {
        private static string FacilityIdParamKey = "FID";
        private static string Is18UpParamKey = "is18Up";
        private static string Is21UpParamKey = "is21Up";

        public static async Task<bool> PreloadSmartPlayAdAsync(this IAdPreloadManager adPreloadManager, string adUnit)
        {
            // Any missing link in this null-conditional chain yields null, which is treated as "no
            // active facility" and makes the method return false.
            long? activeFacilityId = Locator.Get<ISmartPlayOrderService>()?.VendorService?.ActiveFacility?.ID;
            if (adPreloadManager == null || activeFacilityId == null || string.IsNullOrWhiteSpace(adUnit))
            {
                return false;
            }

            return await adPreloadManager.PreloadAdAsync(adUnit, activeFacilityId);
        }

        public static async Task<bool> PreloadManagePaymentsAdAsync(this IAdPreloadManager adPreloadManager, string adUnit, long? facilityId)
        {
            if (adPreloadManager == null || string.IsNullOrWhiteSpace(adUnit))
            {
                return false;
            }

            // A null facilityId is allowed here; the helper then simply leaves out the facility
            // parameter.
            return await adPreloadManager.PreloadAdAsync(adUnit, facilityId);
        }

        private static async Task<bool> PreloadAdAsync(this IAdPreloadManager adPreloadManager, string adUnit, long? activeFacilityId)
        {
            try
            {
                var adParameters = new Dictionary<string, string>();
                if (activeFacilityId != null)
                {
                    // For an ID of 1234 the value is "1234"; lowering has no effect on digits.
                    adParameters.Add(FacilityIdParamKey, $"{activeFacilityId}".ToLower());
                }

                var userProfile = await Locator.Get<IAuthenticationService>().GetUserProfileAsync(false);
                var dateOfBirth = userProfile?.DateOfBirth;
                // With no profile or no birth date, both age keys are left out rather than sent as
                // false.
                if (dateOfBirth != null)
                {
                    var isLegalAge18 = DateTimeUtil.IsLegalAge(dateOfBirth, 18);
                    var isLegalAge21 = DateTimeUtil.IsLegalAge(dateOfBirth, 21);

                    // A bool formats as "True" or "False", so lowering sends "true" or "false".
                    adParameters.Add(Is18UpParamKey, $"{isLegalAge18}".ToLower());
                    adParameters.Add(Is21UpParamKey, $"{isLegalAge21}".ToLower());
                }

                return await adPreloadManager.PreloadAdAsync(adUnit, adParameters);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so control falls through to the false
                // result below.
                ExceptionService.LogException(ex, nameof(AdDataPreloader), nameof(PreloadAdAsync));
            }

            return false;
        }
    }
}
