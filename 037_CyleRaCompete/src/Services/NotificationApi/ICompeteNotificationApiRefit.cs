/*
 * Refit client that POSTs a feedback email request, serialized as the request body, to the
 * notifications email endpoint.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Models;
using Refit;

namespace CyleRa.Compete.Services.NotificationApi
{
    public interface ICompeteNotificationApiRefit
    {
        [Post("/notifications/email")]
        Task<NotificationApiResponse> SendFeedbackEmailAsync([Body] NotificationEmailRequest request);
    }
}
