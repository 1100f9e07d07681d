using Cylera.Smart.Play.ViewModels.CheckIn;
using System;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Model.Data;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Business.SmartPlay
{
    /// <summary>
    /// Check-in screen that logs analytics after the base has handled the check-in response.
    /// </summary>
    public class CustomCheckInViewModel : CheckInViewModel
    {
        public CustomCheckInViewModel(ICheckInViewManager viewManager, ISmartPlayVendorService vendorService) : base(viewManager, vendorService)
        {
        }

        protected override void CheckInRespose(object sender, SmartPlayReservationDetail details)
        {
            base.CheckInRespose(sender, details);
            // Logging runs after the base call, so check-in handling finishes before any analytics
            // work.
            ReportAnalytics(details);
        }

        protected virtual void ReportAnalytics(SmartPlayReservationDetail details)
        {
            // Any failure here, including facilityDetails not being a Facility, is swallowed so a
            // logging error never breaks check-in.
            try
            {
                bool isPickup = true;
                string vendorName = ((Facility)facilityDetails).Name;
                string vendorId = ((Facility)facilityDetails).ID.ToString();
                int numOfPlayers = details.ReservationPlayerCount;
                // On this screen both player figures are the reservation's player count.
                int playerCount = numOfPlayers;
                AppAnalytics.LogSmartPlayCheckinCustomEvent(isPickup, vendorName, vendorId, numOfPlayers, playerCount);
                AppAnalytics.LogReservationDetailSmartPlayCheckIn(AppAnalytics.ReservationDetailSmartPlayCheckInStep.CheckedIn, new ReservationConfirmationDetail
                {
                    ReservationID = details.Id
                });
            }
            catch (Exception)
            {

            }
        }
    }
}
