using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.Notification.ViewModel.Inbox.V1;

namespace CyleRa.Business.MarketingCloud.Inbox
{
    /// <summary>
    /// Extension helpers applied to inbox messages after they are fetched.
    /// </summary>
    public static class InboxCommonUtil
    {
        #region Public Methods

        /// <summary>
        /// Validates all dates. This will set a default end date if none is set
        /// </summary>
        /// <param name="message">Inbox message to validate</param>
        public static WebInboxMessage ValidateDates(this WebInboxMessage message)
        {
            //Check if not null
            if (message != null) 
            {
                //Get dates from object
                var sendDateUtc = message.SendDateUtc;
                var startDateUtc = message.StartDateUtc;
                // A missing end date shows up as default(DateTime), the same value a null nullable
                // date would produce here.
                var endDateUtc = message.EndDateUtc;

                //Validate if end date values are defaulted due to nullable dates and set a default date for the inbox item to stay active for 1 day
                endDateUtc = endDateUtc == default(DateTime) ? (DateTime.UtcNow.AddDays(1)) : endDateUtc;

                //Resets the dates on the message
                message.SendDateUtc = sendDateUtc;
                // Only EndDateUtc can change; the send and start dates are written back as they
                // were read.
                message.StartDateUtc = startDateUtc;
                message.EndDateUtc = endDateUtc;
            }

            // A null message is returned as null, so this can be chained without a prior check.
            return message;
        }
        /// <summary>
        /// Conditionally will remove inbox items if the InboxDisabled flag is set to true.
        /// </summary>
        /// <param name="inboxMessages">Currently fetched inbox items</param>
        /// <returns>IList of inbox items</returns>
        public static IList<IWebInboxMessage> FilterValidateMessages(this IList<IWebInboxMessage> inboxMessages) =>
            AppConfigService.Configs?.Settings?.IsInboxDisabled == true
                ? new List<IWebInboxMessage>()
                : inboxMessages;

        #endregion
    }

    /// <summary>
    /// Builds 24 sample messages for exercising the inbox without a live feed.
    /// </summary>
    public static class MockDataInboxCommonUtil
    {
        public static async Task<IList<IWebInboxMessage>> GetMessagesAsync()
        {
            var returnList = new List<IWebInboxMessage>();

            for (var i = 0; i < 24; i++)
            {
                // Even indexes use the first link and odd ones the second, so consecutive items
                // alternate content.
                var uriString = i % 2 == 0 ? "https://cloud.email.example/t1" : "https://cloud.email.example/t2";

                var msg = new WebInboxMessage()
                {
                    Id = $"fakeid_{i}",
                    ContentUrl = Uri.TryCreate(uriString, UriKind.Absolute, out var uri) ? uri : default,
                    ActionUrl = $"{uriString}#action={i}",
                    SendDateUtc = DateTime.UtcNow.AddDays(i),
                    EndDateUtc = DateTime.UtcNow.AddDays(i + 1),
                    StartDateUtc = DateTime.UtcNow.AddDays(-i * 2),
                    IsRead = i > 3
                };

                returnList.Add(msg);
            }

            return returnList;
        }
    }
}
