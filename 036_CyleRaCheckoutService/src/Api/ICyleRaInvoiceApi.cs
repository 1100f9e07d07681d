/*
 * Declares a Refit HTTP client for the checkout invoicing service, one route per method. Each
 * {placeholder} in a route is filled from the parameter of that name, a [Body] argument becomes
 * the request content, and every other argument is sent as a query value. Most calls come in
 * customer and guest pairs, where the guest form adds a guest email argument. The calls cover
 * payment types, tee-time invoices, offer extension and status, order creation, charities, promo
 * codes and customer info.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

using ChannelPaymentType = CyleRa.Checkout.Model.ChannelPaymentType;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICyleRaInvoiceApi
    {
        /// <summary>
        /// channelid and facilityid fill {channelId} and {facilityId} because Refit matches
        /// placeholders to parameter names without regard to case, so parameter names must keep
        /// matching the route.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/facilities/{facilityId}/payments/types")]
        Task<IList<ChannelPaymentType>> GetSupportedChannelFacilityPayments(string channelid, int facilityid);

        /// <summary>
        /// The customer email is a path segment. The non-path values, from playercount through
        /// primaryReservationId, are sent as query values, so productPriceIds reaches the service
        /// as a single string.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelid}/teetime/{teetimerateid}/facilities/{facilityid}/customers/{customeremail}/invoice")]
        Task<OrderInvoice> GetTeeTimeInvoiceForCustomer(string channelid,
                                               int facilityid,
                                               long teetimerateid,
                                               string customeremail,
                                               int playercount,
                                               string promocode,
                                               string productPriceIds,
                                               bool verify,
                                               bool extend,
                                               int? roundsToHold,
                                               int? primaryReservationId);

        /// <summary>
        /// Same route shape as the customer invoice, but under guests. guestEmailAddress goes as an
        /// extra query value beside the email in the path.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelid}/teetime/{teetimerateid}/facilities/{facilityid}/guests/{customeremail}/invoice")]
        Task<OrderInvoice> GetTeeTimeInvoiceForGuest(string channelid,
                                               int facilityid,
                                               long teetimerateid,
                                               string customeremail,
                                               int playercount,
                                               string promocode,
                                               string productPriceIds,
                                               bool verify,
                                               bool extend,
                                               int? roundsToHold,
                                               int? primaryReservationId,
                                               string guestEmailAddress);

        /// <summary>
        /// Unlike the customer and guest invoices, no email is in the path, playercount is
        /// nullable, and the result is a TeeTimeInvoice rather than an OrderInvoice.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/teetime/{teetimeRateId}/facilities/{facilityId}/invoice")]
        Task<TeeTimeInvoice> GetTeeTimeInvoice(string channelid, int facilityid, long teetimerateid, int? playercount, bool verify, bool extend, int? roundsToHold, int? primaryReservationId);

        /// <summary>
        /// offerid fills the path and minutes fills the query template; the reply deserializes into
        /// TeeTimeOfferExpiration.
        /// </summary>
        [Get("/api/v{api-version}/offers/{offerid}/extend?minutes={minutes}")]
        Task<TeeTimeOfferExpiration> PostExtendOffer(long offerid, int minutes);

        /// <summary>
        /// Returns a bare Task, so the caller learns only whether the request succeeded. Both
        /// players and offerStatus are written into the query template.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/teetime/{offerId}/status?players={players}&&status={offerStatus}")]
        Task PostOfferStatus(string channelid, long offerid, int players, int offerStatus);

        /// <summary>
        /// The OrderCheckout argument is serialized as the request body. The guest variant differs
        /// only in the guests segment and an extra guestEmailAddress query value.
        /// </summary>
        [Post("/api/v{api-version}/checkouts/channels/{channelid}/teetime/order/customers/{customeremail}")]
        Task<OrderCheckoutConfirmation> CreateOrderCheckout(string channelid, string customeremail, [Body]OrderCheckout orderCheckout);

        [Post("/api/v{api-version}/checkouts/channels/{channelid}/teetime/order/guests/{customeremail}")]
        Task<OrderCheckoutConfirmation> CreateOrderCheckoutGuest(string channelid, string customeremail, [Body]OrderCheckout orderCheckout, string guestEmailAddress);

        /// <summary>
        /// Staged orders send a StagedOrder body but return the same confirmation type as the plain
        /// order calls.
        /// </summary>
        [Post("/api/v{api-version}/checkouts/channels/{channelId}/teetime/order/staged/customers/{customerEmail}")]
        Task<OrderCheckoutConfirmation> CreateOrderCheckoutStagedAsync(string channelid, string customerEmail, [Body]StagedOrder stagedOrder);

        [Post("/api/v{api-version}/checkouts/channels/{channelId}/teetime/order/staged/guests/{customerEmail}")]
        Task<OrderCheckoutConfirmation> CreateOrderCheckoutStagedGuestAsync(string channelid, string customerEmail, [Body]StagedOrder stagedOrder, string guestEmail);

        /// <summary>
        /// Get the facility charities from the configuration services
        /// </summary>
        /// <param name="channelID"> channel id </param>
        /// <param name="facilityID"> facility id </param>
        /// <returns> list of charities </returns>
        [Get("/api/v{api-version}/configurations/charities?channelid={channelID}&entityID={facilityID}&entitytype=facility")]
        Task<IList<Charity>> GetCharitiesByFacilityAsync(string channelID, int facilityID);

        /// <summary>
        /// details is neither in the path nor marked as body, so Refit flattens its properties into
        /// query values.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/customers/{customerEmail}/invoice")]
        Task<OrderInvoice> GetOrderInvoiceAsync(string channelid, string customerEmail, OrderInvoiceDetails details);

        [Get("/api/v{api-version}/checkouts/channels/{channelId}/guests/{customerEmail}/invoice")]
        Task<OrderInvoice> GetGuestOrderInvoiceAsync(string channelid, string customerEmail, OrderInvoiceDetails details, string guestEmailAddress);

        [Get("/api/v{api-version}/checkouts/channels/{channelId}/promocodes?email={customerEmail}&teetimeid={teeTimeRateId}&players={playerCount}")]
        Task<IList<PromoCode>> GetEligiblePromoCodesAsync(string channelId, string customerEmail, long teeTimeRateId, int playerCount);

        /// <summary>
        /// The guest lookup sends guestEmail and tokenGuestEmailAddress as two separate query
        /// values, guestemail and tokenemail, in place of the customer email.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/promocodes?teetimeid={teeTimeRateId}&guestemail={guestEmail}&tokenemail={tokenGuestEmailAddress}&players={playerCount}")]
        Task<IList<PromoCode>> GetGuestEligiblePromoCodesAsync(string channelId, string guestEmail, long teeTimeRateId, int playerCount, string tokenGuestEmailAddress);

        [Get("/api/v{api-version}/checkouts/users/{customerEmail}")]
        Task<CustomerInfo> GetCustomerInfoAsync(string customerEmail);

        /// <summary>
        /// rateOverride is marked [Body] and serialized as request content; the other non-path
        /// values travel as query values.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/teetime/{teeTimeRateId}/facilities/{facilityId}/customers/{customeremail}/invoice/rateoverride")]
        Task<RateOverrideTeeTimeInvoice> GetTeeTimeInvoiceForCustomerWithRateOverride(string channelid,
                                               int facilityid,
                                               long teetimerateid,
                                               string customeremail,
                                               int playercount,
                                               string promocode,
                                               string productPriceIds,
                                               bool verify,
                                               bool extend,
                                               [Body]TeeTimeRateOverride rateOverride);
        
        /// <summary>
        /// Argument order differs from the customer variant: guestEmailAddress comes before the
        /// rate override body.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/channels/{channelId}/teetime/{teeTimeRateId}/facilities/{facilityId}/guests/{customeremail}/invoice/rateoverride")]
        Task<RateOverrideTeeTimeInvoice> GetTeeTimeInvoiceForGuestWithRateOverride(
            string channelid,
            int facilityid,
            long teetimerateid,
            string customeremail,
            int playercount,
            string promocode,
            string productPriceIds,
            bool verify,
            bool extend,
            string guestEmailAddress,
            [Body]TeeTimeRateOverride rateOverride);
    }
}
