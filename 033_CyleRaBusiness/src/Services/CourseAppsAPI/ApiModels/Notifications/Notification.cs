/*
 * Holds one app notification: its content, status, recipients, scheduling times, and optional
 * image and directions. Nullable fields such as IsRead and SentDateTime stay null when no value is
 * given. NotificationComparer matches instances on Id alone.
 */
using CyleRa.CoursePlay.Notifications;
using System;
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications
{
    public class Notification
    {
        public int Id { get; set; }
        public int ApplicationId { get; set; }
        public NotificationStatus Status { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public NotificationType Type { get; set; }
        public string Title { get; set; }
        public Recipients Recipients { get; set; }
        public InboxTab? InboxTab { get; set; }
        public bool SendImmediately { get; set; }
        /// <summary>
        /// These times are DateTimeOffset values, so each one keeps its UTC offset instead of
        /// depending on local time.
        /// </summary>
        public DateTimeOffset? DateTimeToSend { get; set; }
        public DateTimeOffset? ExpirationDate { get; set; }
        public List<NotificationDirection> Directions { get; set; }
        public AppImage Image { get; set; }
        public DateTimeOffset? SentDateTime { get; set; }
        public DateTimeOffset? CreatedDate { get; set; }
        public bool? IsRead { get; set; }
        public bool? OnPropertyShowed { get; set; }
    }
}
