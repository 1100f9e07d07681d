using System;
using CyleRa.Checkout.Model.Reservation;
using Cylera.Smart.Play.Model.Data;

namespace CyleRa.Business.Services.SmartPlay
{
    public static class SmartPlayReservationExtensions
    {
        /// <summary>
        /// The reservation as the SmartPlay check-in and pay-and-check-in screens take it.
        /// </summary>
        public static SmartPlayReservationDetail ToSmartPlayReservationModel(this ReservationConfirmationDetail reservation) => new SmartPlayReservationDetail
        {
            Id = reservation.ReservationID,
            FacilityId = reservation.Facility?.ID ?? reservation.Invoice?.FacilityID ?? 0,
            ConfirmationNumber = reservation.ConfirmationNumber,
            Date = reservation.Invoice?.Time ?? default(DateTime),
            CurrencyCode = reservation.Invoice?.CurrencyCode,
            ReservationPlayerCount = reservation.ReservationPlayerCount,
            PaymentDetails = reservation.PaymentDetails,
            FacilityName = reservation.Facility?.Name ?? reservation.ExpandedFacility?.Name,
        };
    }
}
