using System.Threading.Tasks;
using Refit;

namespace CyleRa.Business.CheckoutFlow
{
    /// <summary>
    /// Each call is an HTTP GET to the status endpoint with no body. The values travel only in the
    /// GN_ headers, and GN_ReportingPage tells Checkout, TeeTimeDetails and Confirmation apart.
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleraTrackingProviderRefit
    {
        /// <summary>
        /// Send tracking call to BE when CheckoutPage is loaded
        /// </summary>
        /// <param name="customerId">Customer identifier </param>
        /// <param name="facilityId">Facility Identifier r</param>
        /// <param name="teeTimeId">Tee Time Identifier</param>
        [Headers("GN_ReportingType: Purchase", "GN_ReportingPage: Checkout")]
        [Get("/rest/system/statuses/is-alive")]
        Task PostCheckoutTrackingAsync(
            [Header("GN_CustomerId")]string customerId,
            [Header("GN_FacilityId")]string facilityId,
            [Header("GN_TeeTimeId")]string teeTimeId
            );

        /// <summary>
        /// Send tracking call to BE when TeeTimeDetailsPage is loaded from Check Availability Button flow
        /// </summary>
        /// <param name="customerId">Customer identifier </param>
        /// <param name="facilityId">Facility Identifier r</param>
        /// <param name="teeTimeId">Tee Time Identifier</param>
        [Headers("GN_ReportingType: Purchase", "GN_ReportingPage: TeeTimeDetails")]
        [Get("/rest/system/statuses/is-alive")]
        Task PostTeeTimeDetailsTrackingAsync(
            [Header("GN_CustomerId")]string customerId,
            [Header("GN_FacilityId")]string facilityId,
            [Header("GN_TeeTimeId")]string teeTimeId
            );

        /// <summary>
        /// Send tracking call to BE when Confirmation page is loaded
        /// </summary>
        /// <param name="customerId">Customer identifier </param>
        /// <param name="facilityId">Facility Identifier r</param>
        /// <param name="teeTimeId">Tee Time Identifier</param>
        /// <param name="confirmationId">Confirmation Identifier</param>
        [Headers("GN_ReportingType: Purchase", "GN_ReportingPage: Confirmation")]
        [Get("/rest/system/statuses/is-alive")]
        Task PostConfirmationTrackingAsync(
            [Header("GN_CustomerId")]string customerId,
            [Header("GN_FacilityId")]string facilityId,
            [Header("GN_TeeTimeId")]string teeTimeId,
            [Header("GN_ConfirmationId")] string confirmationId
            );
    }
}
