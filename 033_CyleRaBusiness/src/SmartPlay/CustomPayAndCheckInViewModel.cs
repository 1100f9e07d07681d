/*
 * Adds check-in analytics after a pay-and-check-in purchase is confirmed. It logs a check-in event
 * that is marked as not a pickup, and a checked-in reservation step keyed by the reservation id.
 * Any failure is swallowed.
 */
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using System;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Business.SmartPlay
{
    public class CustomPayAndCheckInViewModel : PayAndCheckInViewModel
    {
        public CustomPayAndCheckInViewModel(IPayAndCheckInViewManager viewManager) : base(viewManager)
        {
        }

        protected override void OnPurchaseConfirmation(SmartPlayReservationDetail reservationDetail)
        {
            // The base confirmation runs first, so logging never delays or blocks the confirmation
            // itself.
            base.OnPurchaseConfirmation(reservationDetail);
            ReportConfirmationAnalytics(reservationDetail);
        }

        protected virtual void ReportConfirmationAnalytics(SmartPlayReservationDetail reservationDetail)
        {
            try
            {
                bool isPickup = false;
                string vendorName = ((Facility)facilityDetails).Name;
                string vendorId = ((Facility)facilityDetails).ID.ToString();
                int numOfPlayers = reservationDetail.ReservationPlayerCount;
                // The player count comes from the number of available booking slots. It is 0 when
                // there is no slot list, and it is separate from the reservation's own player
                // count above.
                int playerCount = AvaliableBookingSlots?.Count ?? 0;
                AppAnalytics.LogSmartPlayCheckinCustomEvent(isPickup, vendorName, vendorId, numOfPlayers, playerCount);
                AppAnalytics.LogReservationDetailSmartPlayCheckIn(AppAnalytics.ReservationDetailSmartPlayCheckInStep.CheckedIn, new ReservationConfirmationDetail
                {
                    ReservationID = reservationDetail.Id
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
