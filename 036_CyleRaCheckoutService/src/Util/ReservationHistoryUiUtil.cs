/*
 * Fills a reservation history row from a confirmation: course name, date text, time and golfer
 * text, and the cancelled and past flags. It sets a thumbnail only for reservations that have not
 * yet happened.
 */
using System;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Views;

// ReSharper disable InconsistentNaming

namespace CyleRa.Checkout.Service.Util
{
    public static class ReservationHistoryUiUtil
    {
        /// <summary>
        /// Set up Header In Reservation History Page
        /// </summary>
        public static void SetHistoryItemUi(IReservationHistoryItemView view, ReservationConfirmation data)
        {
            var invoice = data?.Invoice;
            var totaPlayerCount = invoice?.PlayerCount;

            // When CheckoutUiUtil.IsGolfRangeTopGolf accepts the facility's golf range, GroupSize
            // replaces the invoice player count.
            if (data.ExpandedFacility is FacilityDetail detail)
            {
                if (CheckoutUiUtil.IsGolfRangeTopGolf(detail.GolfRange))
                {
                    totaPlayerCount = data?.GroupSize;
                }
            }
            
            var date = data.Invoice.Time;

            view.CourseName = data.ExpandedFacility?.Name;
            view.Date = ReservationHistoryResource.HistoryItemDateText(date);
            var cancelled = data.Status == ReservationStatus.Cancelled;
            view.TimeGolfer = ReservationHistoryResource.HistoryItemTimeGolferText(date, totaPlayerCount, cancelled);
            view.IsCancelled = cancelled;
            // The invoice time is compared with local time, so a reservation at exactly now does
            // not count as past.
            var isPast = date < DateTime.Now;
            view.IsPast = isPast;
               
            // For past reservations ThumbImagePath is left untouched, keeping whatever the view
            // already held.
            if (!isPast)
            {
                var imagePath = string.Empty;
                
                // A detail confirmation's Facility image takes precedence over ExpandedFacility.
                // If neither applies, the path is an empty string.
                if (data is ReservationConfirmationDetail confirmDetail)
                {
                    imagePath = confirmDetail.Facility?.ThumbnailImagePath;
                }
                else if (data.ExpandedFacility is FacilityDetail overviewDetail)
                {
                    imagePath = overviewDetail.ThumbnailImagePath;
                }
                
                view.ThumbImagePath = imagePath;
            }
        }
    }
}
