/*
 * Holds facility, review and reservation ids with the facility name and an optional reservation
 * time for a review popup.
 */
using System;

namespace CyleRa.Business.Services.Reviews
{
    public class ReviewPopupData
    {
        public long FacilityId { get; set; }
        public long ReviewId { get; set; }
        public long ReservationId { get; set; }
        public string FacilityName { get; set; }
        public DateTime? ReservationDateTime { get; set; }
    }
}
