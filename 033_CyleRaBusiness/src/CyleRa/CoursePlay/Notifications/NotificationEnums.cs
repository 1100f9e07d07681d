namespace CyleRa.CoursePlay.Notifications
{
    /// <summary>
    /// How a notification reaches the golfer: a push message, or an in-app one kept in the inbox.
    /// </summary>
    public enum NotificationType
    {
        Push,
        InApp
    }

    /// <summary>
    /// Who a notification is sent to; on-property notifications are for golfers on the course.
    /// </summary>
    public enum Recipients
    {
        AllAppUsers,
        EmailsFiltered,
        OnPropertyUsers
    }
}
