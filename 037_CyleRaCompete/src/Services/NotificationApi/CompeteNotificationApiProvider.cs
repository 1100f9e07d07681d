using System;
using System.Threading.Tasks;
using CyleRa.Compete.Models;
using Cylera.Mobile.Services.Common.Models;
using Refit;

namespace CyleRa.Compete.Services.NotificationApi
{
    public class CompeteNotificationApiProvider : ICompeteNotificationApiProvider
    {
        protected readonly ICompeteNotificationApiRefit api;

        public CompeteNotificationApiProvider(ICompeteNotificationApiRefit api)
        {
            this.api = api;
        }

        /// <summary>
        /// Never throws: a failed send comes back inside the response, with the HTTP status when
        /// there is one.
        /// </summary>
        public async Task<HttpQueryResponse<NotificationApiResponse>> SendFeedbackEmailAsync(NotificationEmailRequest request)
        {
            try
            {
                var result = await api.SendFeedbackEmailAsync(request);
                return new HttpQueryResponse<NotificationApiResponse>(result);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<NotificationApiResponse>(apiException, apiException.StatusCode);
            }
            catch (TaskCanceledException te)
            {
                return new HttpQueryResponse<NotificationApiResponse>(new TimeoutException(te.Message, te));
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<NotificationApiResponse>(e);
            }
        }
    }
}
