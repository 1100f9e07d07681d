using Cylera.Notifications.Model.Interfaces;

namespace Cylera.Notifications.Model
{
    /// <summary>
    /// The payload of a notification; its subtype is named by the response's NotificationType.
    /// </summary>
    public class CustomerNotificationData
    {
    }

    public class NotificationCustomer : ICustomer
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Avatar { get; set; }
    }

    public class NotificationCourse
    {
        public string Name { get; set; }
        public string ImageUrl { get; set; }
    }

    public class NotificationCompetition
    {
        public string Name { get; set; }
        public string EasySearchCode { get; set; }
        public NotificationCourse Course { get; set; }
    }

    public class CustomerNotificationFriendRequest : CustomerNotificationData
    {
        public NotificationCustomer Sender { get; set; }
    }

    public class CustomerNotificationCompetitionInvite : CustomerNotificationData
    {
        public NotificationCustomer Sender { get; set; }
        public NotificationCompetition Competition { get; set; }
    }

    public class CustomerNotificationCompetitionJoined : CustomerNotificationData
    {
        public NotificationCustomer Customer { get; set; }
        public NotificationCompetition Competition { get; set; }
    }

    public class CustomerNotificationCompetitionUpdate : CustomerNotificationData
    {
        public NotificationCompetition Competition { get; set; }
    }

    public class CustomerNotificationCompetitionAutoAwarded : CustomerNotificationCompetitionUpdate
    {
    }

    public class CustomerNotificationCompetitionAwarded : CustomerNotificationCompetitionUpdate
    {
    }

    public class CustomerNotificationCompetitionCancelled : CustomerNotificationCompetitionUpdate
    {
    }

    public class CustomerNotificationCompetitionExpired : CustomerNotificationCompetitionUpdate
    {
    }

    public class CustomerNotificationCompetitionStarted : CustomerNotificationCompetitionUpdate
    {
    }

    public class CustomerNotificationGroupScoringInvite : CustomerNotificationData
    {
        public string SentByName { get; set; }
        public string SentByImageUrl { get; set; }
    }

    public class CustomerNotificationGroupScoringRemoved : CustomerNotificationData
    {
        public string CaptainName { get; set; }
        public string CaptainImageUrl { get; set; }
        public string GolfCourseName { get; set; }
    }

    public class CustomerNotificationGroupScoringJoined : CustomerNotificationData
    {
        public string CustomerJoinedName { get; set; }
        public string CustomerJoinedImageUrl { get; set; }
        public string GolfCourseName { get; set; }
    }
}
