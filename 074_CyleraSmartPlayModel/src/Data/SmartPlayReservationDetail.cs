/*
 * Models one reservation as shown for check-in and payment. It combines serialized booking, price
 * and order data with client-side state marked IgnoreDataMember, which the serializer skips, such
 * as the facility name, payment details and check-in flags. Payment status is not stored; it is
 * derived from the amount still due at the course.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Invoice;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Utils;

namespace Cylera.Smart.Play.Model.Data
{
    public enum SmartPlayReservationStatus
    {
        UnPaid,
        Paid
    }

    [DataContract]
    public class SmartPlayReservationDetail
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long FacilityId { get; set; }

        [DataMember]
        public string ConfirmationNumber { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>
        /// Joins DateUtils.GetDateString(Date) with Date formatted by
        /// DateUtils.DateTimeFormatTemplate, adding no separator between them.
        /// </summary>
        [IgnoreDataMember]
        public string FormattedTeeTimeDateTime
        {
            get
            {
                if (Date != null)
                {
                    var date = DateUtils.GetDateString(Date);
                    return date + Date.ToString(DateUtils.DateTimeFormatTemplate);
                }

                return "";
            }
        }

        [DataMember]
        public string RateType { get; set; }

        /// <summary>
        /// Derived on each read: a DueAtCourseTotal of 12.50 gives UnPaid, while 0 or any negative
        /// amount gives Paid.
        /// </summary>
        [IgnoreDataMember]
        public SmartPlayReservationStatus PaymentStatus =>
            DueAtCourseTotal > 0 ? SmartPlayReservationStatus.UnPaid : SmartPlayReservationStatus.Paid;

        [DataMember]
        public ReservationBookingInfo BookingInfo { get; set; }

        /// <summary>
        /// Amount still owed at the course; PaymentStatus is computed from it.
        /// </summary>
        [DataMember]
        public decimal DueAtCourseTotal { get; set; }

        [DataMember]
        public ItemSummaryPrice DueOnlineSummary { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        [DataMember]
        public int ReservationPlayerCount { get; set; }

        [DataMember]
        public OrderDetailsResponse PayAndCheckInOrderDetails { get; set; }

        /// <summary>
        /// The order of the extra products bought along with pay and check-in.
        /// </summary>
        [DataMember]
        public OrderDetailsResponse ProductOrderDetails { get; set; }

        /// <summary>
        /// Set when buying the extra products failed.
        /// </summary>
        [IgnoreDataMember]
        public bool ProductError { get; set; }

        [DataMember]
        public bool AllPlayersCheckedIn { get; set; }

        /// <summary>
        /// Serialized under the key LoyaltyEligibility rather than the property name.
        /// </summary>
        [DataMember(Name = "LoyaltyEligibility")]
        public Loyalty Loyalty { get; set; }

        [IgnoreDataMember]
        public CyleRa.Checkout.Model.PayDetail.PaymentDetail[] PaymentDetails { get; set; }

        /// <summary>
        /// Null until assigned, so readers must handle the null case.
        /// </summary>
        [IgnoreDataMember]
        public List<Slot> AvaliableBookingSlots { get; set; } = null;

        /// <summary>
        /// These defaults allow check-in but leave pay and check-in off until something sets them.
        /// </summary>
        [IgnoreDataMember]
        public bool IsAllowedToCheckIn { get; set; } = true;

        [IgnoreDataMember]
        public bool IsPayCheckInEnabled { get; set; } = false;

        [IgnoreDataMember]
        public string FacilityName { get; set; }

        [IgnoreDataMember]
        public string FacilityNotes { get; set; }
    }
}
