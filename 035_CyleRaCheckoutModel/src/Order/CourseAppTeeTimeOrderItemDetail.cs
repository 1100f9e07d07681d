/*
 * Order item detail for a tee-time booking that also carries an override reference id. It holds
 * the rate id, invoice, reservation metadata and optional hold, group and primary reservation
 * values.
 */
using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class CourseAppTeeTimeOrderItemDetail: IItemDetail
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

        [DataMember]
        public string OverrideReferenceId { get; set; }

        /// <summary>
        /// Defaults to the TeeTimeOrderItemDetail type name, so when serialized this item is typed
        /// as a plain tee-time detail.
        /// </summary>
        [DataMember(Name = "__type")]
        public string CType { get; set; } = "TeeTimeOrderItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items";

        [DataMember]
        public string ReferenceId { get; set; } = "teeTimeOrder";
    }
}
