/*
 * Holds one facility's details as plain settable properties: the range record, its name, the
 * address as both a string and a structured value, coordinates, review figures, a time-zone
 * offset, and flags paired with optional rate values.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Model
{
    public class FacilitySummary
    {
        public GolfRange GolfRange { get; set; }
        public string FacilityName { get; set; }
        public string AddressString { get; set; }
        public Address Address { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int ReviewCount { get; set; }
        public decimal? ReviewAverage { get; set; }
        /// <summary>
        /// Held as a decimal, so a fractional offset such as 5.5 can be stored.
        /// </summary>
        public decimal TimeZoneOffset { get; set; }
        public bool IsGuestRateActive { get; set; }
        public int? GuestRate { get; set; }

        public bool IsPartnerBookingActive { get; set; }
        public long? AlternateRateId { get; set; }

        public bool IsFeaturedProductsActive { get; set; }
    }
}
