/*
 * Connects other modules' configurable hooks to this app. The exception-logging delegates in
 * Checkout and CoursePlay are pointed at ExceptionService, each with its own source and member
 * name, and a CoursePlay message text is replaced. Because these are static assignments,
 * SetOverrides has to run before those modules log or show that message.
 */
using CyleRa.Business.Service;
using CyleRa.Checkout.Service;
using CyleRa.CoursePlay.Service;

namespace CyleRa.Business.Util
{
    public static class ModuleResourceUtil
    {
        public static void SetOverrides()
        {
            ////
            // Checkout
            ////
            TeeTimeCheckoutExceptionUtil.LogException = (ex) => ExceptionService.LogException(ex,nameof(TeeTimeCheckoutExceptionUtil), nameof(TeeTimeCheckoutExceptionUtil.LogException));

            ////
            // CoursePlay
            ////
            global::CyleRa.CoursePlay.Service.ExceptionLogUtil.LogExceptionAction = (ex) => ExceptionService.LogException(ex, nameof(global::CyleRa.CoursePlay.Service.ExceptionLogUtil), nameof(global::CyleRa.CoursePlay.Service.ExceptionLogUtil.LogExceptionAction));
            OverrideCoursePlay();
        }

        private static void OverrideCoursePlay()
        {
            RoundSetupResource.LocationNotEnabledMessage = "Enable location for CyleRa and find nearby courses or search by city, zipcode, or name for surrounding courses";
        }
    }
}
