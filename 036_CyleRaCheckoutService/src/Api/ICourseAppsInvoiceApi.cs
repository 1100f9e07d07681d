/*
 * Contract for fetching an initial tee-time invoice and for creating invoices. Signed-in and guest
 * buyers have separate create calls that take the same request type. The initial invoice splits
 * players between a main rate and an optional alternate rate, each with its own count.
 */
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICourseAppsInvoiceApi
    {
        Task<InitialTeeTimeInvoice> GetTeeTimeInitialInvoice(
            int applicationId,
            int facilityId,
            long rateId,
            long? alternateRateId,
            int mainRateCount,
            int alternateRateCount,
            int? roundsToHold,
            int? primaryReservationId,
            bool extend,
            bool verify,
            bool isIOS);
        
        Task<CourseAppOrderInvoice> CreateTeeTimeInvoice(
            int applicationId,
            TeeTimeInvoiceRequest invoiceRequest);
        
        Task<CourseAppOrderInvoice> CreateGuestTeeTimeInvoice(
            int applicationId,
            TeeTimeInvoiceRequest invoiceRequest);
    }
}
