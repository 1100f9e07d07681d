/*
 * Turns a notification from the API into the flat fields used for display.
 */
using System;
using System.Linq;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Services.CourseAppsApi;

namespace CyleRa.Business.Notifications
{
    public class OnPropertyNotificationViewModel
    {
        public string Id { get; set; }
        public string SubjectLine { get; set; }
        public string Message { get; set; }
        public DateTime? CreatedDateUtc { get; set; }
        public bool IsRead { get; set; }
        public string ImageUrl { get; set; }
        public string AppDeepLinkUrl { get; set; }

        public void MapFromBusinessObject(Services.CourseAppsAPI.ApiModels.Notifications.Notification notification)
        {
            // A null notification leaves every field at its default.
            if (notification == null)
                return;
            this.Id = notification.Id.ToString();
            this.SubjectLine = notification.Title;
            this.Message = notification.Message;
            this.ImageUrl = notification.Image?.Url;
            // A missing creation date stays null; otherwise the offset time is converted to UTC.
            this.CreatedDateUtc = notification.CreatedDate?.UtcDateTime;
            // An unknown read state counts as unread.
            this.IsRead = notification.IsRead.GetValueOrDefault();
            // Only the first direction's URL becomes the deep link. With no directions,
            // AppDeepLinkUrl stays null.
            var direction = notification.Directions?.FirstOrDefault();
            if (direction != null)
            {
                this.AppDeepLinkUrl = direction.Url;
            }
        }
    }
}
