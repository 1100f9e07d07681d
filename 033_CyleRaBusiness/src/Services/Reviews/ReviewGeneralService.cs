using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Api;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.TeetimesResult.Providers;
using SolreZo.AppConfig;

namespace CyleRa.Business.Services.Reviews
{
    /// <summary>
    /// Finds the signed-in golfer's latest played reservation that still waits for a review, and
    /// remembers the reviewed courses and the reservations put off with "Maybe later".
    /// </summary>
    public class ReviewGeneralService : IReviewGeneralService
    {
        protected const string RemindersCacheKey = "ReviewGeneralService.Reminders";
        protected const string ReviewedFacilitiesCacheKey = "ReviewGeneralService.ReviewedFacilities";
        protected const string DateFormat = "yyyy-MM-ddTHH:mm";

        public IChannelIdProvider ChannelIdProvider { get; }

        public IAuthenticationService AuthenticationService { get; }

        public ICyleRaReservationConfirmationApi ReservationConfirmationApi { get; }

        public IFacilityApiProvider FacilityApiProvider { get; }

        public event EventHandler<ReviewPopupData> ReservationForReviewResponse;

        protected ReviewsConfig Config => AppConfigService.Configs.Reviews;

        protected IBlobCache Cache => BlobCache.LocalMachine;

        public ReviewGeneralService(IChannelIdProvider channelIdProvider, IAuthenticationService authenticationService,
            ICyleRaReservationConfirmationApi reservationConfirmationApi, IFacilityApiProvider facilityApiProvider)
        {
            ChannelIdProvider = channelIdProvider ?? throw new ArgumentNullException(nameof(channelIdProvider));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            ReservationConfirmationApi = reservationConfirmationApi ?? throw new ArgumentNullException(nameof(reservationConfirmationApi));
            FacilityApiProvider = facilityApiProvider ?? throw new ArgumentNullException(nameof(facilityApiProvider));
        }

        /// <summary>
        /// Looks back over the reminder window; the newest played, uncancelled reservation at a
        /// course not yet reviewed and not put off is raised through ReservationForReviewResponse.
        /// </summary>
        public async void LoadReservationForReview()
        {
            try
            {
                if (!Config.EnableReviewReminder || !await AuthenticationService.IsAuthenticated())
                    return;

                var userProfile = await AuthenticationService.GetUserProfileAsync(false);
                var now = DateTime.Now;
                var reservations = await ReservationConfirmationApi.GetReservations(userProfile.EmailAddress, ChannelIdProvider.ChannelId,
                    null, 100, 0, null, "desc", now.AddDays(-Config.CacheReviewReminderTimeInDays).ToString(DateFormat), now.ToString(DateFormat));

                var reminders = await Cache.GetOrCreateObject(RemindersCacheKey, () => new Dictionary<long, DateTime>());
                var reviewedFacilities = await Cache.GetOrCreateObject(ReviewedFacilitiesCacheKey, () => new List<long>());

                var reservation = reservations?.Reservations?
                    .Where(r => r.Status != ReservationStatus.Cancelled && r.Invoice != null && r.Invoice.Time < now)
                    .Where(r => !reviewedFacilities.Contains(r.Invoice.FacilityID))
                    .Where(r => !reminders.TryGetValue(r.ReservationID, out var remindAfter) || remindAfter <= now)
                    .OrderByDescending(r => r.Invoice.Time)
                    .FirstOrDefault();

                if (reservation == null)
                    return;

                ReservationForReviewResponse?.Invoke(this, new ReviewPopupData
                {
                    FacilityId = reservation.Invoice.FacilityID,
                    ReservationId = reservation.ReservationID,
                    FacilityName = reservation.ExpandedFacility?.Name,
                    ReservationDateTime = reservation.Invoice.Time,
                });
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(ReviewGeneralService), nameof(LoadReservationForReview));
            }
        }

        public async void OnReviewSaved(long facilityId)
        {
            var reviewedFacilities = await Cache.GetOrCreateObject(ReviewedFacilitiesCacheKey, () => new List<long>());
            if (!reviewedFacilities.Contains(facilityId))
            {
                reviewedFacilities.Add(facilityId);
                await Cache.InsertObject(ReviewedFacilitiesCacheKey, reviewedFacilities);
            }
        }

        /// <summary>
        /// The reservation is asked about again once the reminder time has passed.
        /// </summary>
        public async void MaybeLater(long reservationId)
        {
            var reminders = await Cache.GetOrCreateObject(RemindersCacheKey, () => new Dictionary<long, DateTime>());
            reminders[reservationId] = DateTime.Now.AddDays(Config.CacheReviewReminderTimeInDays);
            await Cache.InsertObject(RemindersCacheKey, reminders);
        }
    }
}
