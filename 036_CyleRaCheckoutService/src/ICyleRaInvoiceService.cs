/*
 * Service contract for tee-time checkout. It covers supported payments, invoices, offer extension
 * and status, order checkout and purchase, charities, promo codes, customer data, savings
 * estimates and course-app invoices. Order and promo-code calls take the buyer's email. Guest
 * buyers are either flagged through isGuest or served by separate guest methods. The alias fixes
 * which ChannelPaymentType the contract returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Model;

using ChannelPaymentType = CyleRa.Checkout.Model.ChannelPaymentType;

namespace CyleRa.Checkout.Service
{
    public interface ICyleRaInvoiceService
    {
        Task<ChannelPaymentType> GetSupportedFacilityPayments(int facilityId);

        /// <summary>
        /// Only the facility and the rate are required. Player count is nullable, and the extend,
        /// hold, primary-reservation and verify options default to off or null.
        /// </summary>
        Task<TeeTimeInvoice> GetTeeTimeInvoiceAsync(
            int facilityId,
            long teeTimeRateId,
            int? playerCount,
            bool extend = false,
            int? roundsToHold = null,
            int? primaryReservationId = null,
            bool verify = false);

        /// <summary>
        /// Extends an offer by the given number of minutes and returns the resulting expiration.
        /// </summary>
        Task<TeeTimeOfferExpiration> ExtendOfferAsync(long offerId, int minutes);

        Task SetOfferStatusAsync(
            long offerId,
            int playerCount,
            AlternateOfferStatus offerStatus);

        Task<OrderCheckoutConfirmation> CreateOrderCheckoutAsync(bool isGuest, string emailAddress, OrderCheckout orderCheckout);

        Task<OrderConfirmationData> PurchaseOrderUpdateStateAsync(
            bool isGuest,
            string emailAddress,
            OrderCheckout orderCheckout,
            string stageId = "");

        Task<IList<Charity>> GetCharitiesByFacility(
            int facilityID);

        /// <summary>
        /// Signed-in and guest buyers use separate promo-code lookups with the same rate and
        /// player-count inputs.
        /// </summary>
        Task<IList<PromoCode>> GetEligiblePromoCodesAsync(
            string customerEmail,
            long teeTimeRateId,
            int playerCount);

        Task<IList<PromoCode>> GetGuestEligiblePromoCodesAsync(
            string guestEmail,
            long teeTimeRateId,
            int playerCount);

        Task<IList<CustomerProfileAttribute>> GetCustomerProfileAttributeListAsync(string customerEmail);

        Task<CustomerInfo> GetCustomerInfoAsync(string customerEmail);

        Task<EstimatedSavings> GetEstimatedSavingsAsync(EstimatedSavingsParameters estimatedSavingsItems);

        /// <summary>
        /// Unlike the course-app API call, this takes no extend or verify flags, so the
        /// implementation has to supply those values itself.
        /// </summary>
        Task<InitialTeeTimeInvoice> GetTeeTimeInitialInvoiceAsync(
            int applicationId,
            int facilityId,
            long rateId,
            long? alternateRateId,
            int mainRateCount,
            int alternateRateCount,
            int? roundsToHold,
            int? primaryReservationId,
            bool isIOS);

        Task<CourseAppOrderInvoice> CreateTeeTimesInvoiceAsync(
            int applicationId,
            TeeTimeInvoiceRequest invoiceRequest);
    }
}
