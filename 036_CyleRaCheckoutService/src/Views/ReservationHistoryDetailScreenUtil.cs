/*
 * Builds a facility summary from a reservation confirmation. It then passes the summary, the rate
 * tags and the optional VIP flag and purchase detail to ConfirmationScreenUtil.SetData, which
 * fills the confirmation screen.
 */
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;

namespace CyleRa.Checkout.Service.Views
{
    public static class ReservationHistoryDetailScreenUtil
    {
        public static void SetData(ITeeTimeConfirmationScreen screen, IList<RateTag> rateTags, ReservationConfirmationDetail confirmation, bool showVip = false, PurchaseDetail productDetail = null)
        {
            // Prefers the expanded facility. The address is still read from confirmation.Facility,
            // so a null Facility throws there.
            var facility = confirmation.ExpandedFacility ?? confirmation.Facility;

            var facilitySummary = new FacilitySummary
            {
                GolfRange = (facility as FacilityDetail)?.GolfRange ?? default(GolfRange),
                FacilityName = facility.Name,
                Address = confirmation.Facility.Address,
                Latitude = facility.Latitude ?? 0,
                Longitude = facility.Longitude ?? 0,
                ReviewCount = confirmation.FacilityReviewsCollection?.TotalReviewCount ?? 0,
                ReviewAverage = confirmation.FacilityReviewsCollection?.AverageRating,
            };

            ConfirmationScreenUtil.SetData(screen, facilitySummary, rateTags, confirmation, showVip, productDetail);
        }
    }
}
