/*
 * Sends a feedback email request and returns the notification API reply wrapped in an
 * HttpQueryResponse.
 */
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Compete.Models;

namespace CyleRa.Compete.Services.NotificationApi
{
    public interface ICompeteNotificationApiProvider
    {
        Task<HttpQueryResponse<NotificationApiResponse>> SendFeedbackEmailAsync(NotificationEmailRequest request);
    }
}
