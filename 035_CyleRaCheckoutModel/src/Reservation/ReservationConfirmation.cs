/*
 * Data contract for a confirmed reservation: ids, confirmation number, invoice, buddies, status,
 * payments and their schedule, donations, group and the paid-online split. It also has an expanded
 * facility, a sanitized flag and a player count that are not serialized.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationConfirmation
    {
        #region Data Members

        [DataMember]
        public bool EligibleForCancellation { get; set; }

        [DataMember]
        public long ReservationID { get; set; }

        [DataMember]
        public int InventoryChannelID { get; set; }

        [DataMember]
        public string ConfirmationNumber { get; set; }

        [DataMember]
        public TeeTimeInvoice Invoice { get; set; }

        [DataMember]
        public DateTime? EstimatedChargeDate { get; set; }

        #endregion

        #region Collection Members

        [DataMember]
        public List<GolfBuddyDetails> Buddies { get; set; }

        [DataMember]
        public ReservationStatus Status { get; set; }

        [DataMember]
        public SavedCreditCardInfo[] Payments { get; set; }

        [DataMember]
        public bool FacilityDetailAvailable { get; set; }

        [DataMember]
        public PaymentDetail[] PaymentDetails { get; set; }

        [DataMember]
        public CharitableDonation[] Donations { get; set; }

        [DataMember]
        public ReservationGroup ReservationGroup { get; set; }

        [DataMember]
        public bool ArePaymentsScheduled { get; set; }

        #endregion

        #region Aditional data members

        [DataMember]
        public int? GroupSize { get; set; }

        #endregion

        #region Ignore Data Members

        /// <summary>
        /// Has no attribute, so under the DataContract opt-in it is never serialized;
        /// ShallowReservationConfirmationDetail.ShallowCopy reads it to fill Facility.
        /// </summary>
        public Facility ExpandedFacility { get; set; }

        /// <summary>
        /// Kept only in memory; ShallowCopy carries it over to the copy.
        /// </summary>
        [IgnoreDataMember]
        public bool IsSanitized { get; set; }

        /// <summary>
        /// Takes the group's total player count, then the invoice's player count, then 0. Example:
        /// no ReservationGroup and an invoice for 4 players gives 4.
        /// </summary>
        [IgnoreDataMember]
        public int ReservationPlayerCount => ReservationGroup?.TotalPlayerCount ?? Invoice?.PlayerCount ?? 0;

        #endregion

        [DataMember]
        public PaidOnlineDistributionDetail PaidOnlineDistributionDetail { get; set; }
    }
}
