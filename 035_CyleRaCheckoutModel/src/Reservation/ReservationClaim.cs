/*
 * Data contract for a tee-time reservation request: rate id, invoice, guest, payments, promo code,
 * donations, metadata entries and optional hold, group and note values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationClaim
    {
        #region Data Members

        /// <summary>
        /// This is a public field, not a property, and DataMember serializes it the same way.
        /// </summary>
        [DataMember]
        public string PromotionalCode;

        [DataMember]
        public IList<ReservationMetadata> ReservationMetadata;

        [DataMember]
        public IList<PaymentInfo> PaymentInformation { get; set; }

        /// <summary>
        /// The wire names for this member and the other id members end in "ID", as set in each
        /// Name.
        /// </summary>
        [DataMember(Name = "TeeTimeRateID")]
        public long TeeTimeRateId { get; set; }

        [DataMember(Name = nameof(Invoice))]
        public TeeTimeInvoice Invoice { get; set; }

        [DataMember]
        public GuestInfo GuestInfo { get; set; }

        [DataMember(Name = nameof(Donations))]
        public List<CharitableDonation> Donations { get; set; }

        /// <summary>
        /// This nullable int and the ones below let a request leave the value unset, and an unset
        /// value is sent as null.
        /// </summary>
        [DataMember]
        public int? RoundsToHold { get; set; }

        [DataMember(Name = "InventoryChannelID")]
        public string InventoryChannelId { get; set; }

        [DataMember(Name = "PrimaryReservationID")]
        public int? PrimaryReservationId { get; set; }

        [DataMember]
        public int? GroupSize { get; set; }

        [DataMember]
        public string Notes { get; set; }

        #endregion
    }
}
