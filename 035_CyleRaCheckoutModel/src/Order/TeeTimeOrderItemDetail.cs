/*
 * Order item detail for booking a tee time: rate id, invoice, reservation metadata, optional
 * rounds to hold, group size and primary reservation id, and notes.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Invoice;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class TeeTimeOrderItemDetail : IItemDetail
    {
        [DataMember]
        public long TeeTimeRateId { get; set; }

        [DataMember]
        public TeeTimeInvoice Invoice { get; set; }

        [DataMember]
        public IList<ReservationMetadata> ReservationMetadata { get; set; }

        [DataMember]
        public int? RoundsToHold { get; set; }

        [DataMember(Name = "PrimaryReservationID")]
        public int? PrimaryReservationId { get; set; }

        [DataMember]
        public int? GroupSize { get; set; }

        [DataMember]
        public string Notes { get; set; }

        /// <summary>
        /// Default "__type" name that identifies this detail's type when serialized.
        /// </summary>
        [DataMember(Name = "__type")]
        public string CType { get; set; } = "TeeTimeOrderItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items";

        /// <summary>
        /// Defaults to "teeTimeOrder" unless the caller sets another reference.
        /// </summary>
        [DataMember]
        public string ReferenceId { get; set; } = "teeTimeOrder";
    }
}
