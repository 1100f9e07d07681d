/*
 * A Refit interface declaring three tracking POST calls, for checkout, tee time details and
 * reservation confirmation. Each sends an API key header with customer, facility and tee time IDs.
 * The confirmation call also sends a confirmation ID.
 */
using RefitInternalGenerated;
using System.Threading.Tasks;
using Refit;

namespace Cylera.Tracking.ActivityFeed.Client.Refit
{
    public interface ICyleraTrackingProviderRefit
    {
        [Headers("rg-api-key: YOUR_API_KEY")]
        [Post("/api/checkoutevent/track")]
        Task PostCheckoutTrackingAsync(string customerId, string facilityId, string teeTimeId);

        [Headers("rg-api-key: YOUR_API_KEY")]
        [Post("/api/teetimeevent/track")]
        Task PostTeeTimeDetailsTrackingAsync(string customerId, string facilityId, string teeTimeId);

        [Headers("rg-api-key: YOUR_API_KEY")]
        [Post("/api/reservationevent/track")]
        Task PostConfirmationTrackingAsync(string customerId, string facilityId, string teeTimeId, string confirmationId);
    }
}
