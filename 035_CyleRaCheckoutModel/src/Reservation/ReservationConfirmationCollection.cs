/*
 * Data contract for a set of reservation confirmations with a total count and optional facility
 * details, plus counts derived from them.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationConfirmationCollection
    {
        #region Data Members

        [DataMember]
        public ReservationConfirmation[] Reservations { get; set; }

        [DataMember]
        public int TotalReservations { get; set; }

        

        /// <summary>
        /// EmitDefaultValue false leaves this member out of the output when it is null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Expandable<FacilityDetail[]> Facilities { get; set; }
        #endregion

        #region Computed Members

        public int ReservationCount => Reservations?.Length ?? 0;
        public int UpcomingReservationsCount;
        /// <summary>
        /// The array length minus UpcomingReservationsCount, which callers set. Example: 5
        /// reservations with 2 upcoming give 3.
        /// </summary>
        public int PastReservationCount => ReservationCount - UpcomingReservationsCount;
        #endregion
    }
}
