/*
 * Holds a flat, display-ready form of one notification for the inbox list and detail views.
 * MapFromBusinessObject copies fields from an API notification onto an instance and turns its
 * first primary and first non-primary directions into two optional buttons. It also converts dates
 * to UTC DateTime values and returns the same instance, so it can be chained after the
 * constructor.
 */
using System;
using System.Linq;
using System.Windows.Input;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;

namespace CyleRa.Business.Inbox.ViewModels
{
    public class InAppNotificationViewModel
    {
        public int Id { get; set; }
        public string SubjectLine { get; set; }
        public string Message { get; set; }
        public DateTime? CreatedDateUtc { get; set; }
        public DateTime? ExpirationDateUtc { get; set; }
        public DateTime? ScheduledDateUtc { get; set; }
        public DateTime? SentDateUtc { get; set; }
        public bool IsRead { get; set; }

        /// <summary>
        /// Uses local time in the current culture's default format, and is null when there is no
        /// expiration date.
        /// </summary>
        public string ExpirationDateFormatted => ExpirationDateUtc?.ToLocalTime().ToString();

        /// <summary>
        /// Empty string when there is no expiration date; otherwise a fixed month/day/year, 12-hour
        /// label in local time.
        /// </summary>
        public string ExpirationDateFormattedWithLabel => !ExpirationDateUtc.HasValue ? "" : string.Format("Offer expires {0:MM/dd/yyyy hh:mm tt}", ExpirationDateUtc.Value.ToLocalTime());

        public NotificationZoneType NotificationZone { get; set; }

        public string ImageUrl { get; set; }
        public string PrimaryButtonText { get; set; }
        public ICommand PrimaryButtonCommand { get; set; }

        /// <summary>
        /// A button counts as present only when its text is non-blank, even if a command was
        /// assigned.
        /// </summary>
        public bool HasPrimaryButton => !string.IsNullOrWhiteSpace(PrimaryButtonText);

        public string PrimaryAppDeepLinkCode { get; set; }

        public string SecondaryButtonText { get; set; }
        public ICommand SecondaryButtonCommand { get; set; }

        public string SecondaryAppDeepLinkCode { get; set; }

        public bool HasSecondaryButton => !string.IsNullOrWhiteSpace(SecondaryButtonText);

        public ICommand OpenNotificationDetailsCommand { get; set; }

        public InAppNotificationViewModel(ICommand openDetailsCommand = null)
        {
            // Optional here; BaseNotificationsViewModel replaces it with its own details command
            // after mapping.
            OpenNotificationDetailsCommand = openDetailsCommand;
        }

        public InAppNotificationViewModel MapFromBusinessObject(Notification notification, Func<NotificationDirection, ICommand> getButtonCommandFunc)
        {
            if (notification == null) throw new System.ArgumentNullException(nameof(notification));

            Id = notification.Id;
            SubjectLine = notification.Title;
            Message = notification.Message;
            ImageUrl = notification.Image?.Url;

            if (notification.Directions != null && notification.Directions.Any())
            {
                // Only the first primary direction becomes the primary button, and only the first
                // non-primary one becomes the secondary button. Any further directions are
                // ignored.
                var primaryButtonDirection = notification.Directions.Where(r => r.IsPrimary).FirstOrDefault();
                if (primaryButtonDirection != null)
                {
                    PrimaryButtonText = primaryButtonDirection.Text;
                    PrimaryAppDeepLinkCode = primaryButtonDirection.AppDeepLinkCode;
                    // The factory may return null, which leaves a button with text but no command.
                    PrimaryButtonCommand = getButtonCommandFunc.Invoke(primaryButtonDirection);
                }

                var secondaryButtonDirection = notification.Directions.Where(r => !r.IsPrimary).FirstOrDefault();
                if (secondaryButtonDirection != null)
                {
                    SecondaryButtonText = secondaryButtonDirection.Text;
                    SecondaryAppDeepLinkCode = secondaryButtonDirection.AppDeepLinkCode;
                    SecondaryButtonCommand = getButtonCommandFunc.Invoke(secondaryButtonDirection);
                }
            }

            ExpirationDateUtc = notification.ExpirationDate?.UtcDateTime;
            CreatedDateUtc = notification.CreatedDate?.UtcDateTime;
            // Any tab other than PromotionsTab maps to the notification zone.
            NotificationZone = notification.InboxTab == InboxTab.PromotionsTab ? NotificationZoneType.Promotion : NotificationZoneType.Notification;
            // The scheduled time is left null for immediate sends, even if a send time is present.
            ScheduledDateUtc = notification.SendImmediately ? null : notification.DateTimeToSend?.UtcDateTime;

            SentDateUtc = notification.SentDateTime?.UtcDateTime;
            // A missing read flag counts as unread.
            IsRead = notification.IsRead.GetValueOrDefault();

            return this;
        }
    }
}
