/*
 * Input for writing a review: a required facility id plus an optional review id,
 * verified-purchaser flag and date.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    public class WriteReviewServiceInfo
    {
        public long FacilityId { get; set; }
        public long? ReviewId { get; set; }
        public bool? VerifiedPurchaser { get; set; }
        public DateTime? Date { get; set; }
    }
}
