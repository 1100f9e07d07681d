/*
 * Declares the Refit contract for tee-time invoice calls keyed by application id. One GET reads an
 * initial invoice, and two POSTs to the same route create an order invoice from a request body.
 * The customer POST is marked with CustomerTokenHeader and the guest POST is not.
 */
using Refit;
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Service.Refit
{
    using CyleRa.Checkout.Service.Api;
    using CyleRa.Checkout.Model.Invoice;
    using CyleRa.Checkout.Service.Model;

    public interface ICourseAppsInvoiceApiRefit : ICourseAppsInvoiceApi
    {
        /// <summary>
        /// Only applicationId fills the route; every other argument is added to the query string
        /// under its own parameter name, since none carries AliasAs.
        /// </summary>
        [Get("/applications/{applicationId}/teetimes/invoice")]
        new Task<CyleRa.Checkout.Model.Invoice.InitialTeeTimeInvoice> GetTeeTimeInitialInvoice(int applicationId, int facilityId, long rateId, long? alternateRateId, int mainRateCount, int alternateRateCount, int? roundsToHold, int? primaryReservationId, bool extend, bool verify, bool isIOS);
        [Post("/applications/{applicationId}/teetimes/invoice")]
        [CyleRa.Mobile.Services.MessageHandler.Refit.CustomerTokenHeader]
        new Task<CyleRa.Checkout.Service.Model.CourseAppOrderInvoice> CreateTeeTimeInvoice(int applicationId, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Invoice.TeeTimeInvoiceRequest invoiceRequest);
        [Post("/applications/{applicationId}/teetimes/invoice")]
        new Task<CyleRa.Checkout.Service.Model.CourseAppOrderInvoice> CreateGuestTeeTimeInvoice(int applicationId, [Body(BodySerializationMethod.Default)] CyleRa.Checkout.Model.Invoice.TeeTimeInvoiceRequest invoiceRequest);
    }
}
