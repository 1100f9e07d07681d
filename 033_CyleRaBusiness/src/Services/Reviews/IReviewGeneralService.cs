/*
 * Declares review prompting. It exposes channel, authentication, reservation-confirmation and
 * facility services and raises ReservationForReviewResponse with popup data. It takes a saved
 * review by facility id, or a postponement by reservation id.
 */
using System;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Checkout.Service.Api;

namespace CyleRa.Business.Services.Reviews
{
    public interface IReviewGeneralService
    {
        IChannelIdProvider ChannelIdProvider { get; }

        IAuthenticationService AuthenticationService { get; }

        ICyleRaReservationConfirmationApi ReservationConfirmationApi { get; }

        IFacilityApiProvider FacilityApiProvider { get; }

        event EventHandler<ReviewPopupData> ReservationForReviewResponse;

        void LoadReservationForReview();

        void OnReviewSaved(long facilityId);

        void MaybeLater(long reservationId);
    }
}
