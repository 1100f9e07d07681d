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
        public CustomCheckInViewModel(ICheckInViewManager viewManager, ISmartPlayVendorService vendorService) : base(viewManager)
        {
            this.vendorService = vendorService;
        }

        protected readonly ISmartPlayVendorService vendorService;

        protected virtual void CheckInRespose(object sender, SmartPlayReservationDetail details)
        {
            // 077's check-in screen only shows the confirmation: the check-in and its response
            // run in PayAndCheckInViewModel, whose custom view model logs them, so nothing calls
            // this.
            ReportAnalytics(details);
        }

        protected virtual void ReportAnalytics(SmartPlayReservationDetail details)
        {
            // Any failure here, including no active facility, is swallowed so a
            // logging error never breaks check-in.
            try
            {
                bool isPickup = true;
                string vendorName = ((Facility)vendorService?.ActiveFacility).Name;
                string vendorId = ((Facility)vendorService?.ActiveFacility).ID.ToString();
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
