/*
 * Declares the Refit contract for a channel's checkout flow: payment types and charities for a
 * facility, tee-time invoices, offer extension and status, promo codes, order invoices, customer
 * info and order placement. Most calls come in customer and guest pairs that share a route and the
 * CustomerTokenHeader mark, the guest member adding a string parameter tagged GuestEmailHeader.
 * Route placeholders are filled from matching arguments, and other unbound scalars go into the
 * query string.
 */
using Refit;
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Service.Refit
{
    using CyleRa.Checkout.Service.Api;
    using CyleRa.Checkout.Model;
    using System.Collections.Generic;
    using CyleRa.Checkout.Model.Invoice;
    using CyleRa.Checkout.Model.Order;

    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaInvoiceApiRefit : ICyleRaInvoiceApi
    {
        /// <summary>
        /// facilityid fills a placeholder in the template's own query string, so channelid abc and
        /// facilityid 12 give /rest/channel/abc/paymenttypes?facilityid=12.
        /// </summary>
        [Get("/rest/channel/{channelid}/paymenttypes?facilityid={facilityid}")]
        new Task<System.Collections.Generic.IList<CyleRa.Checkout.Model.ChannelPaymentType>> GetSupportedChannelFacilityPayments(string channelid, [AliasAs("facilityid")] int facilityid);
        /// <summary>
        /// channelid, facilityid and teetimerateid fill the path. After the trailing question mark,
        /// customeremail, player-count, promo-code, product-price-ids, verify, extend,
        /// rounds-to-hold and primary-reservation-id are appended under their AliasAs names.
        /// </summary>
        [Get("/rest/channel/{channelid}/facilities/{facilityid}/tee-times/{teetimerateid}/invoice/customer-invoice?")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.OrderInvoice> GetTeeTimeInvoiceForCustomer(string channelid, int facilityid, long teetimerateid, [AliasAs("customeremail")] string customeremail, [AliasAs("player-count")] int playercount, [AliasAs("promo-code")] string promocode, [AliasAs("product-price-ids")] string productPriceIds, [AliasAs("verify")] bool verify, [AliasAs("extend")] bool extend, [AliasAs("rounds-to-hold")] int? roundsToHold, [AliasAs("primary-reservation-id")] int? primaryReservationId);
        /// <summary>
        /// Same route, query and CustomerTokenHeader mark as GetTeeTimeInvoiceForCustomer; only the
        /// trailing guestEmailAddress, tagged GuestEmailHeader, sets the two apart.
        /// </summary>
        [Get("/rest/channel/{channelid}/facilities/{facilityid}/tee-times/{teetimerateid}/invoice/customer-invoice?")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.OrderInvoice> GetTeeTimeInvoiceForGuest(string channelid, int facilityid, long teetimerateid, [AliasAs("customeremail")] string customeremail, [AliasAs("player-count")] int playercount, [AliasAs("promo-code")] string promocode, [AliasAs("product-price-ids")] string productPriceIds, [AliasAs("verify")] bool verify, [AliasAs("extend")] bool extend, [AliasAs("rounds-to-hold")] int? roundsToHold, [AliasAs("primary-reservation-id")] int? primaryReservationId, [CyleRa.Mobile.Services.MessageHandler.Refit.GuestEmailHeader] string guestEmailAddress);
        /// <summary>
        /// Unlike the customer and guest variants, this call has no CustomerTokenHeader and takes
        /// no email, promo code or product price ids. It returns a TeeTimeInvoice and lets
        /// playercount be null.
        /// </summary>
        [Get("/rest/channel/{channelid}/facilities/{facilityid}/tee-times/{teetimerateid}/invoice?")]
        new Task<CyleRa.Checkout.Model.Invoice.TeeTimeInvoice> GetTeeTimeInvoice(string channelid, int facilityid, long teetimerateid, [AliasAs("player-count")] int? playercount, [AliasAs("verify")] bool verify, [AliasAs("extend")] bool extend, [AliasAs("rounds-to-hold")] int? roundsToHold, [AliasAs("primary-reservation-id")] int? primaryReservationId);
        /// <summary>
        /// The offer id fills the path and minutes is sent as the minute query parameter; there is
        /// no body argument.
        /// </summary>
        [Post("/rest/offer/{offerid}/extend?")]
        new Task<CyleRa.Checkout.Model.Invoice.TeeTimeOfferExpiration> PostExtendOffer(long offerid, [AliasAs("minute")] int minutes);
        /// <summary>
        /// players and status are query parameters on a POST with no body argument, and the
        /// returned Task carries no value.
        /// </summary>
        [Post("/rest/channel/{channelid}/offer/{offerid}/setstatus?")]
        new Task PostOfferStatus(string channelid, long offerid, [AliasAs("players")] int players, [AliasAs("status")] int offerStatus);
        /// <summary>
        /// Posts the staged order as the body; customerEmail fills a path segment, so the email
        /// appears in the URL.
        /// </summary>
        [Post("/rest/channel/{channelid}/customers/{customerEmail}/orders/staged")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Order.OrderCheckoutConfirmation> CreateOrderCheckoutStagedAsync(string channelid, string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Order.StagedOrder stagedOrder);
        /// <summary>
        /// Same route, body and CustomerTokenHeader mark as CreateOrderCheckoutStagedAsync, with
        /// guestEmail added under GuestEmailHeader.
        /// </summary>
        [Post("/rest/channel/{channelid}/customers/{customerEmail}/orders/staged")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Order.OrderCheckoutConfirmation> CreateOrderCheckoutStagedGuestAsync(string channelid, string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Order.StagedOrder stagedOrder, [CyleRa.Mobile.Services.MessageHandler.Refit.GuestEmailHeader] string guestEmail);
        /// <summary>
        /// Places an order by posting an OrderCheckout body to a route that differs from the staged
        /// one only by lacking the staged segment.
        /// </summary>
        [Post("/rest/channel/{channelid}/customers/{customerEmail}/orders")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Order.OrderCheckoutConfirmation> CreateOrderCheckout(string channelid, string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Order.OrderCheckout orderCheckout);
        /// <summary>
        /// Guest form of CreateOrderCheckout: same route and body, plus guestEmailAddress tagged
        /// GuestEmailHeader.
        /// </summary>
        [Post("/rest/channel/{channelid}/customers/{customerEmail}/orders")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Order.OrderCheckoutConfirmation> CreateOrderCheckoutGuest(string channelid, string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Order.OrderCheckout orderCheckout, [CyleRa.Mobile.Services.MessageHandler.Refit.GuestEmailHeader] string guestEmailAddress);
        /// <summary>
        /// As with payment types, facilityid is bound through the template's query part, and the
        /// facility's charities come back as a list.
        /// </summary>
        [Get("/rest/channel/{channelid}/charities?facilityid={facilityid}")]
        new Task<System.Collections.Generic.IList<CyleRa.Checkout.Model.Charity>> GetCharitiesByFacilityAsync(string channelid, [AliasAs("facilityid")] int facilityid);
        /// <summary>
        /// Both query values are template placeholders. teeTimeRateID 500 and playerCount 4 give
        /// teeTimeRateId=500&amp;playerCount=4; the key is spelled Id while the placeholder uses
        /// ID.
        /// </summary>
        [Get("/rest/channel/{channelID}/customers/{customerEmail}/get-eligible-promo-codes?teeTimeRateId={teeTimeRateID}&playerCount={playerCount}")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<System.Collections.Generic.IList<CyleRa.Checkout.Model.PromoCode>> GetEligiblePromoCodesAsync(string channelID, [AliasAs("customerEmail")] string customerEmail, long teeTimeRateID, int playerCount);
        /// <summary>
        /// Guest form of GetEligiblePromoCodesAsync, differing only by guestEmailAddress tagged
        /// GuestEmailHeader.
        /// </summary>
        [Get("/rest/channel/{channelID}/customers/{customerEmail}/get-eligible-promo-codes?teeTimeRateId={teeTimeRateID}&playerCount={playerCount}")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<System.Collections.Generic.IList<CyleRa.Checkout.Model.PromoCode>> GetGuestEligiblePromoCodesAsync(string channelID, [AliasAs("customerEmail")] string customerEmail, long teeTimeRateID, int playerCount, [CyleRa.Mobile.Services.MessageHandler.Refit.GuestEmailHeader] string guestEmailAddress);
        /// <summary>
        /// Despite its name this is a POST: the OrderInvoiceDetails go in the body and the order
        /// invoice is the response.
        /// </summary>
        [Post("/rest/channel/{channelid}/customers/{customerEmail}/order-invoices")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.OrderInvoice> GetOrderInvoiceAsync(string channelid, [AliasAs("customerEmail")] string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Invoice.OrderInvoiceDetails details);
        /// <summary>
        /// Guest form of GetOrderInvoiceAsync, with guestEmailAddress tagged GuestEmailHeader.
        /// </summary>
        [Post("/rest/channel/{channelid}/customers/{customerEmail}/order-invoices")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.OrderInvoice> GetGuestOrderInvoiceAsync(string channelid, [AliasAs("customerEmail")] string customerEmail, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Invoice.OrderInvoiceDetails details, [CyleRa.Mobile.Services.MessageHandler.Refit.GuestEmailHeader] string guestEmailAddress);
        /// <summary>
        /// Reads customer info with the email in the path. This call and PostExtendOffer are the
        /// only ones here whose route has no channel segment.
        /// </summary>
        [Get("/rest/customers/{customerEmail}")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.CustomerInfo> GetCustomerInfoAsync(string customerEmail);
        /// <summary>
        /// The template fixes q=rateoverride in the query, and the other scalar arguments are
        /// appended after it. The TeeTimeRateOverride goes in the body of a POST, where the plain
        /// customer invoice is a GET. This variant also drops rounds-to-hold and
        /// primary-reservation-id.
        /// </summary>
        [Post("/rest/channel/{channelid}/facilities/{facilityid}/tee-times/{teetimerateid}/invoice/customer-invoice?q=rateoverride")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.RateOverrideTeeTimeInvoice> GetTeeTimeInvoiceForCustomerWithRateOverride(string channelid, int facilityid, long teetimerateid, [AliasAs("customeremail")] string customeremail, [AliasAs("player-count")] int playercount, [AliasAs("promo-code")] string promocode, [AliasAs("product-price-ids")] string productPriceIds, [AliasAs("verify")] bool verify, [AliasAs("extend")] bool extend, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Invoice.TeeTimeRateOverride rateOverride);
        /// <summary>
        /// Guest form of the rate-override call. Here guestEmailAddress, tagged GuestEmailHeader,
        /// comes before the body parameter, while the other guest methods put it last.
        /// </summary>
        [Post("/rest/channel/{channelid}/facilities/{facilityid}/tee-times/{teetimerateid}/invoice/customer-invoice?q=rateoverride")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Model.Invoice.RateOverrideTeeTimeInvoice> GetTeeTimeInvoiceForGuestWithRateOverride(string channelid, int facilityid, long teetimerateid, [AliasAs("customeremail")] string customeremail, [AliasAs("player-count")] int playercount, [AliasAs("promo-code")] string promocode, [AliasAs("product-price-ids")] string productPriceIds, [AliasAs("verify")] bool verify, [AliasAs("extend")] bool extend, [CyleRa.Mobile.Services.MessageHandler.Refit.GuestEmailHeader] string guestEmailAddress, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Invoice.TeeTimeRateOverride rateOverride);
    }
}
