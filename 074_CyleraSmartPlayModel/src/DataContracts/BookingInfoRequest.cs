using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Asks for a reservation's booking info (slots checked in and paid).
    /// </summary>
    [DataContract]
    public class BookingInfoRequest
    {
        [DataMember]
        public string FacilityId { get; set; }

        /// <summary>
        /// The reservation's confirmation number.
        /// </summary>
        [DataMember]
        public string ReservationId { get; set; }
    }
}
