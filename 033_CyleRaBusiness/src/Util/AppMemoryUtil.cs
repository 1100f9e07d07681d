/*
 * Clears cached data held by four services or managers resolved through Locator. All four clears
 * share one try block, so an exception from one skips the clears after it and is only logged.
 */
using System;
using CyleRa.Business.Service;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.Checkout.Service.Manager;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.Business.Util
{
    public static class AppMemoryUtil
    {
        public static void ClearCaches()
        {
            try
            {
                // Clear any singleton caches we may have being used by the various managers and services
                Locator.Get<CourseFavoritesService>().ClearCache();
                Locator.Get<ReservationHistoryManager>().ClearCache();
                Locator.Get<BackendRoundScorecardManager>().ClearHistoryCache();
                Locator.Get<RoundSetupManager>().ClearCache();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failed clear does not reach the
                // caller.
                ExceptionService.LogException(ex, nameof(AppMemoryUtil), nameof(ClearCaches));
            }
        }
    }
}
