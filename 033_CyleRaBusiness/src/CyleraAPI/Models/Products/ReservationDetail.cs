using System.Collections.Generic;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// Represents the reservation detail.
    /// </summary>
    public class ReservationDetail
    {
        /// <summary>
        /// Gets or sets the booking slots, <see cref="BookingSlot" />
        /// </summary>
        public IEnumerable<BookingSlot> BookingSlots { get; set; }

        /// <summary>
        /// Gets or sets the number of slots
        /// </summary>
        public int NumberOfSlots { get; set; }

        /// <summary>
        /// Gets or sets the reservation identifier
        /// </summary>
        public int ReservationID { get; set; }

        /// <summary>
        /// Gets or sets the slots
        /// </summary>
        public IEnumerable<int> Slots { get; set; }
    }
}
