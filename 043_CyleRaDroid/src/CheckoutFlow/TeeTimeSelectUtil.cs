/*
 * Opens the tee time checkout screen in one of two ways. The first takes plain IDs, and the second
 * takes a facility and a tee time result and waits for a result under a request code. Each method
 * starts a new checkout in TeeTimeCheckoutFlowUtil, reads that checkout's detail data back, and
 * copies the facility, rate and initial player count into the launch intent. StartNewCheckout
 * therefore has to run before GetTeeTimeDetailDataOrNull. Course app facilities also carry guest
 * rate details into the intent.
 */
using Android.App;
using Android.Content;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models;

namespace CyleRa.Droid.CheckoutFlow
{
    public static class TeeTimeSelectUtil
    {
        public static void OpenTeeTimeDetails(Activity activity, int facilityId, int teeTimeRateId, int playerCount)
        {
            TeeTimeCheckoutFlowUtil.StartNewCheckout(
                facilityId,
                teeTimeRateId,
                playerCount,
                null,
                false);

            // The intent is filled from the data the checkout just stored, not from the arguments
            // directly.
            var newData = TeeTimeCheckoutFlowUtil.GetTeeTimeDetailDataOrNull();
            var myIntent = new Intent(activity, typeof(TeeTimeCheckoutFlowActivity));
            BaseTeeTimeCheckoutFlowActivity.AddCheckoutData(
                myIntent,
                newData.FacilityId,
                newData.RateId,
                newData.InitialPlayerCount);
            activity?.StartActivity(myIntent);
        }

        public static void OpenTeeTimeDetails(
            Activity activity,
            int requestCode,
            FacilityDetail facility,
            ItemTeetimeResult teeTime,
            int playerCount)
        {
            TeeTimeCheckoutFlowUtil.StartNewCheckout(
                facility,
                teeTime,
                playerCount,
                false);

            var newData = TeeTimeCheckoutFlowUtil.GetTeeTimeDetailDataOrNull();
            var myIntent = new Intent(activity, typeof(TeeTimeCheckoutFlowActivity));

            // Only course app facilities pass the guest rate flag and value, through
            // TeeTimeCheckoutFlowActivity's overload; all other facilities get the base checkout
            // data.
            if (facility is FacilityCourseAppDetails courseAppsFacilityDetails)
            {
                TeeTimeCheckoutFlowActivity.AddCheckoutData(
                    myIntent,
                    newData.FacilityId,
                    newData.RateId,
                    newData.InitialPlayerCount,
                    courseAppsFacilityDetails.IsGuestRateActive,
                    courseAppsFacilityDetails.GuestRate);
            }
            else
            {
                BaseTeeTimeCheckoutFlowActivity.AddCheckoutData(
                    myIntent,
                    newData.FacilityId,
                    newData.RateId,
                    newData.InitialPlayerCount);
            }

            // The screen is started for a result, so the calling activity receives the outcome
            // under requestCode.
            activity?.StartActivityForResult(myIntent, requestCode);
        }
    }
}
