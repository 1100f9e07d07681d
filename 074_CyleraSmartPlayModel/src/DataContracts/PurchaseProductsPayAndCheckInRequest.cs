using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Pays a pay-and-check-in invoice, naming the reservation and the slots paid for.
    /// </summary>
    [DataContract]
    public class PurchaseProductsPayAndCheckInRequest : PurchaseProductsRequest
    {
        [DataMember]
        public int FeatureType { get; set; }

        [DataMember]
        public string ReferenceId { get; set; }

        [DataMember]
        public ReservationDetail ReservationDetail { get; set; }
    }

    [DataContract]
    public class ReservationDetail
    {
        [DataMember]
        public long ReservationID { get; set; }

        [DataMember]
        public IList<BookingSlots> BookingSlots { get; set; }
    }

    [DataContract]
    public class BookingSlots
    {
        [DataMember]
        public string SlotNumber { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
