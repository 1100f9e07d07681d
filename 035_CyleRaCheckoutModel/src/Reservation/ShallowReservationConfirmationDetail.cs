/*
 * Builds a detail-typed copy of a ReservationConfirmation that shares its nested objects instead
 * of duplicating them. It fills Facility from the confirmation's expanded facility.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Reservation
{
    public class ShallowReservationConfirmationDetail : ReservationConfirmationDetail
    {
        public static ShallowReservationConfirmationDetail ShallowCopy(ReservationConfirmation copy)
        {
            var copyFacility = copy.ExpandedFacility;
            // Only the members listed here are copied; others, such as EstimatedChargeDate,
            // GroupSize, ArePaymentsScheduled and PaidOnlineDistributionDetail, keep their
            // defaults. Reference members point at the same objects as the source.
            var result = new ShallowReservationConfirmationDetail()
            {
                EligibleForCancellation = copy.EligibleForCancellation,
                ReservationID = copy.ReservationID,
                InventoryChannelID = copy.InventoryChannelID,
                ConfirmationNumber = copy.ConfirmationNumber,
                Invoice = copy.Invoice,

                Buddies = copy.Buddies,
                Status = copy.Status,
                Payments = copy.Payments,
                FacilityDetailAvailable = copy.FacilityDetailAvailable,
                PaymentDetails = copy.PaymentDetails,
                Donations = copy.Donations,
                ExpandedFacility = copyFacility,
                ReservationGroup = copy.ReservationGroup,

                IsSanitized = copy.IsSanitized
            };
            if (copyFacility != null)
            {
                // When the expanded facility already is a FacilityDetail, that same object is
                // reused; otherwise a new FacilityDetail receives the nine listed fields.
                result.Facility = copyFacility as FacilityDetail ?? new FacilityDetail
                {
                    Distance = copyFacility.Distance,
                    ID = copyFacility.ID,
                    Latitude = copyFacility.Latitude,
                    Longitude = copyFacility.Longitude,
                    MinPrice = copyFacility.MinPrice,
                    Name = copyFacility.Name,
                    Ratesets = copyFacility.Ratesets,
                    RatingSummary = copyFacility.RatingSummary,
                    Statistics = copyFacility.Statistics,
                };
            }
            return result;
        }
    }
}
